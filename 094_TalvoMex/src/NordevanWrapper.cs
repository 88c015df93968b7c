/*
 * Loads an external module from a file path with reflection and adapts the selection object it
 * exposes to INordevanSelection. The constructor resolves that connection object once. Each
 * interface method then looks up a member by name on it and invokes it, returning false when the
 * connection or the member is missing. CopyCurrentViewIntoClipboard works apart from the
 * connection: it copies the current view through ProjectViewWrapper, reads the clipboard image and
 * returns it as JPEG bytes.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using TalvoMex.Interface;

namespace TalvoMex
{
    public class NordevanWrapper : INordevanSelection
    {
        /// <summary>
        /// Object returned by the module's factory method; it stays null when the file, type or
        /// method is missing, and then every interface method returns false.
        /// </summary>
        private object _nordevanSelectionConnection;

        public NordevanWrapper(string moduleName)
        {
            // A missing file, a load exception (its message goes to the console) or a null
            // assembly each end construction with no connection and no exception to the caller.
            if (!File.Exists(moduleName)) return;
            Assembly myDllAssembly;
            try
            {
                myDllAssembly = Assembly.LoadFile(moduleName);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return;
            }

            if (null == myDllAssembly)
            {
                return;
            }

            SetSelectionWrapper(myDllAssembly);
        }

        /// <summary>
        /// Clearing the reference makes later calls return false; handlers already added through
        /// SetSelectionEvent are not removed here.
        /// </summary>
        public void NordevanWrapperDestroy()
        { _nordevanSelectionConnection = null; }



        private void SetSelectionWrapper(Assembly myDllAssembly)
        {
            // GetType and GetMethod match names exactly, and GetMethod finds only public methods.
            Type myDllType = myDllAssembly.GetType("SelectionWrapper.ISelectionWrapper");
            if (null == myDllType) return;

            MethodInfo getMethod = myDllType.GetMethod("GetSelectionWraper");
            if (null == getMethod)
            {
                return;
            }

            _nordevanSelectionConnection = getMethod.Invoke(myDllAssembly, null);
        }


        public bool SetSelectionEvent(object objectWhereIsEvent,string eventName)
        {
            if (_nordevanSelectionConnection == null) return false;

            // The event's handler type fixes the delegate type, so the named public method on
            // objectWhereIsEvent must fit that signature, or CreateDelegate throws instead of
            // returning false.
            EventInfo NordevanObjSelChanged = _nordevanSelectionConnection.GetType().GetEvent("OnSelectionChanged");
            if (null == NordevanObjSelChanged)
            {
                return false;
            }
            Type myEventInterface = NordevanObjSelChanged.EventHandlerType;
            MethodInfo dllObjMethod = objectWhereIsEvent.GetType().GetMethod(eventName);

            if (null == dllObjMethod)
            {
                return false;
            }
            Delegate del = Delegate.CreateDelegate(myEventInterface, objectWhereIsEvent, dllObjMethod);
            // Each successful call adds one more handler, so calling twice with the same method
            // subscribes it twice.
            NordevanObjSelChanged.AddEventHandler(_nordevanSelectionConnection, del);
            return true;

        }

        public bool SelectObject(ArrayList guids, bool clearSelection)
        {
            if (_nordevanSelectionConnection == null) return false;
            // Arguments are passed by position, guid list first and clear flag second; true is
            // returned once the call completes, whatever the module does with it.
            object[] parameters = new object[] { guids, clearSelection };
            _nordevanSelectionConnection.GetType().GetMethod("SelectObject").Invoke(_nordevanSelectionConnection, parameters);
            return true;
        }

        /// <summary>
        /// Typed delegates let ref arguments write straight back to the caller's variables, and
        /// binding checks the module method's signature against them.
        /// </summary>
        private delegate bool ExportSelectionToIFCDelegate(String ifcFilePath);
        private delegate bool GetCurrentSelObjectDelegate(ref ArrayList guids, ref string projectPath);

        public bool GetCurrentSelObjects(ref ArrayList guids, ref string projectPath)
        {
            if (_nordevanSelectionConnection == null) return false;
            MethodInfo mInfo = _nordevanSelectionConnection.GetType().GetMethod("GetCurrentSelObject");
            if (null == mInfo)
            {
                return false;
            }

            var mtdDelegate = (GetCurrentSelObjectDelegate)Delegate.CreateDelegate(typeof(GetCurrentSelObjectDelegate), _nordevanSelectionConnection, mInfo);
            // The module's bool result is discarded; true here only means the call was made.
            mtdDelegate.Invoke(ref guids, ref projectPath);

            return true;
        }

        public bool ExportSelectionToIfc(string ifcFilePath)
        {
            if (_nordevanSelectionConnection == null) return false;
            MethodInfo mInfo = _nordevanSelectionConnection.GetType().GetMethod("ExportSelectionToIFC");
            if (null == mInfo)
            {
                return false;
            }

            var mtdDelegate = (ExportSelectionToIFCDelegate)Delegate.CreateDelegate(typeof(ExportSelectionToIFCDelegate), _nordevanSelectionConnection, mInfo);
            // As with the selection read, the module's own result is not passed on.
            mtdDelegate.Invoke(ifcFilePath);

            return true;
        }

        public Byte[] CopyCurrentViewIntoClipboard()
        {
            var viewWrapper = ProjectViewWrapper.ProjectViewWrapper.GetProjectViewWrapper();

            // Null comes back when the copy reports failure or the clipboard holds no image, since
            // ImageSourceToBytes maps null to null.
            if (!viewWrapper.CopyCurrentViewIntoClipboard())
            {
                return null;
            }

            var bmp = Clipboard.GetImage();
            var result = ImageSourceToBytes(bmp);

            return result;
        }

        /// <summary>
        /// Encodes the bitmap as a single JPEG frame into a memory stream and returns the stream's
        /// bytes.
        /// </summary>
        private byte[] ImageSourceToBytes(BitmapSource bitmapSource)
        {
            if (null == bitmapSource)
                return null;
            byte[] output;
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();

            encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
            using (MemoryStream memoryStream = new MemoryStream())
            {
                encoder.Save(memoryStream);
                output = memoryStream.ToArray();
            }
            return output;
        }
    }
}
