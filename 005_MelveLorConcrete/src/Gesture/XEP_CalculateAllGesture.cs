/*
 * Drives a full calculation as a scripted user action. Run hands the calculation service's
 * calculate command to the base class, which executes it on a separate task and blocks until that
 * task ends. It then waits through the wait gesture until the application no longer reports busy.
 * Afterwards a fresh result object is resolved and stamped with this gesture's type. The XML form
 * is an empty element whose name is its only data, so reading only checks the name and writing
 * produces the bare element.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Info;
using XEP_Prism.Interfaces;
using MelveLor.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input.Gesture;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// Gesture to calculate all clc and combis
    /// </summary>
    public class XEP_CalculateAllGesture : XEP_GestureBase, IXEP_CalculateAllGesture
        {
        // vars
        private readonly IXEP_CalculationService            m_calcService;
      
        /// <summary>
        /// Element name used here and by the gesture collection as the key that selects this
        /// gesture type when reading XML.
        /// </summary>
        public const string c_xmlElemCalculateAllGesture           = "CalculateAllGesture";


        public XEP_CalculateAllGesture( IXEP_AplicationInfo appInfo,
                                        IXEP_CalculationService calcService,
                                        IXEP_Resolver<IXEP_WaitGesture> resWait,
                                        IXEP_Resolver<IXEP_GestureResult> resultsOne ) : base( appInfo, resWait, resultsOne )
            {
            m_calcService = calcService;                
            }


        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {
            //<===========================

            XEP_Exceptions.CheckBool<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemCalculateAllGesture, elemXmlInput.Name != c_xmlElemCalculateAllGesture );
            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<============================================
            XElement elemG = new XElement( c_xmlElemCalculateAllGesture );
            return elemG;
            }


        // IXEP_CalculateAllCGesture

        public IXEP_GestureResult Run()
            {
            //<================================            
            RunActionOnOtherThread( () => m_calcService.CalculateCommand.Execute( null ) );
            // Runs after the command task has finished, so the result is built only once the
            // application no longer reports busy.
            Wait4All();

            // generate result
            var res                     = m_resultsOne.Resolve();
            // This gesture carries no numeric outcome, so Value is fixed at 0.
            res.Value                   = 0;
            res.InputGesture            = XEP_eGestureType.eCalculateAllGesture;          

            return res;
            }

        }
    }
