/*
 * Holds run-mode flags, a single current-operation slot and named lists of application callbacks.
 * ActivateOperation and DeActivateOperation must pair with the same name: the first fills the slot
 * and sets IsBusy, and the second checks the name and clears both. Callbacks can be registered
 * only under names from XEP_ApplicationInfoMessageNames, and RunAppCallback invokes the callbacks
 * under one name in the order they were registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.ResTrans;
using PrideLor.Extensions;

namespace PrideLor.Info
{
    public class XEP_AplicationInfo : IXEP_AplicationInfo
    {
        /// <summary>
        /// One callback list per allowed message name, created up front in the constructor so that
        /// registering and running never meet a missing key.
        /// </summary>
        private readonly IDictionary<string, ICollection<Action>> m_appCallBacks;

        public XEP_AplicationInfo(bool isUnitTest, bool isConsoleRun, bool isDebugRun)
        {
            IsApplicationPreStart = false;
            IsBusy = false;
            OperationType = string.Empty;
            IsUnitTest = isUnitTest;
            IsConsoleRun = isConsoleRun;
            IsDebugRun = isDebugRun;

            m_appCallBacks = new Dictionary<string, ICollection<Action>>();
            foreach (var msgName in XEP_ApplicationInfoMessageNames.s_ApplicationMessageNames)
            {
                m_appCallBacks[msgName] = new List<Action>();
            }
        }

        public bool IsDebugRun { get; private set; }

        public bool IsConsoleRun { get; private set; }

        public bool IsUnitTest { get; private set; }

        public bool IsBusy { get; set; }

        public bool IsApplicationPreStart { get; set; }

        /// <summary>
        /// Defines what operation type is currently running.
        /// </summary>
        public string OperationType { get; set; }

        /// <summary>
        /// True only when busy with this exact name; an empty name never matches.
        /// </summary>
        public bool IsOperationActive(string operationName)
        {
            return IsBusy && !string.IsNullOrEmpty(OperationType) && OperationType == operationName;
        }

        /// <summary>
        /// Throws unless IsOperationActive(operationName) is true, so ending an operation that is
        /// not running, or one with another name, fails.
        /// </summary>
        public void DeActivateOperation(string operationName)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                Language.INVALID_OPERATION + operationName,
                !(IsBusy && !string.IsNullOrEmpty(OperationType)) || (OperationType != operationName));

            OperationType = string.Empty;
            IsBusy = false;
        }

        /// <summary>
        /// Throws if any operation is running or a type is still set, so operations cannot nest.
        /// </summary>
        public void ActivateOperation(string operationName)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                Language.INVALID_OPERATION + operationName,
                IsBusy || !string.IsNullOrEmpty(OperationType));

            OperationType = operationName;
            IsBusy = true;
        }

        /// <summary>
        /// Unknown names throw ArgumentException; a null callBacks array adds nothing.
        /// </summary>
        public void RegisterAppCallback(string actionName, params Action[] callBacks)
        {
            XEP_Exceptions.CheckBool<ArgumentException>(Language.INVALID_OPERATION,
                                                        !XEP_ApplicationInfoMessageNames.s_ApplicationMessageNames.Contains(actionName));

            m_appCallBacks[actionName].Add(callBacks);
        }

        /// <summary>
        /// Null entries are skipped; a name with no callbacks runs none.
        /// </summary>
        public void RunAppCallback(string actionName)
        {
            XEP_Exceptions.CheckBool<ArgumentException>(Language.INVALID_OPERATION,
                                                        !m_appCallBacks.ContainsKey(actionName));

            m_appCallBacks[actionName].Run();
        }
    }
}
