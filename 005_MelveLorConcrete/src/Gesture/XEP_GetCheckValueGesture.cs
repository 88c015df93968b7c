/*
 * Requests the results of one clc and combi pair and reports their check value as a scripted user
 * action. ClcID and CombiID come from the XML attributes of the same names and are written back
 * the same way; both are -1 until read. Run submits the request to the result request service on a
 * separate task and blocks until that task ends. It then waits through the wait gesture for the
 * application to stop being busy, and reads the check value from the last results service. That
 * value, or 0.0 when no last results exist, goes into a new result tagged with this gesture's
 * type.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Xml;
using XEP_Prism.Interfaces;
using MelveLor.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input.Gesture;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// Gesture to request results of a clc and combi and get the check value
    /// </summary>
    public class XEP_GetCheckValueGesture : XEP_GestureBase, IXEP_GetCheckValueGesture
        {
        // vars
        public const string c_xmlElemGetCheckValueGesture = "GetCheckValueGesture";
        public const string c_xmlElemClcID = "ClcID";
        public const string c_xmlElemCombiID = "CombiID";

        private readonly IXEP_LastResultsService            m_lastResultsService;
        private readonly IXEP_SdfResultRequestService       m_sdfResultRequestService;

        
                


        public XEP_GetCheckValueGesture( IXEP_AplicationInfo                appInfo,
                                         IXEP_SdfResultRequestService       sdfResultRequestService,
                                         IXEP_LastResultsService            lastResultsService,
                                         IXEP_Resolver<IXEP_WaitGesture>    resWait,
                                         IXEP_Resolver<IXEP_GestureResult>  resultsOne ) : base( appInfo, resWait, resultsOne )
            {            
            // -1 marks an ID that has not been read, and the same -1 is the default argument given
            // to the attribute reader.
            ClcID                   = -1;
            CombiID                 = -1;

            m_lastResultsService    = lastResultsService;
            m_sdfResultRequestService = sdfResultRequestService;            
            }






        // DATA IMPLEMENTATION

        /// <summary>
        /// Clc ID for user gesture
        /// </summary>
        public int ClcID { get; private set; }

        /// <summary>
        /// ID of Combi for  user gesture 
        /// </summary>
        public int CombiID { get; private set; }



        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {
            //<===========================

            XEP_Exceptions.CheckNull<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGetCheckValueGesture, elemXmlInput );
            // CheckBool receives true when the element carries another name, for example
            // CalculateAllGesture.
            XEP_Exceptions.CheckBool<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGetCheckValueGesture, elemXmlInput.Name != c_xmlElemGetCheckValueGesture );

            try
                { 
                //<========================    
                ClcID                       = elemXmlInput.GetAttributeValue( c_xmlElemClcID, -1 );
                // Any exception from either read is caught and handed to XEP_Exceptions.Throw as
                // an ArgumentException that names this element.
                CombiID                     = elemXmlInput.GetAttributeValue( c_xmlElemCombiID, -1 );
                //------------------------------>
                }
            catch( Exception ex )
                {                                
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemGetCheckValueGesture ) );
                }
            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<============================================
            XElement elemG = new XElement( c_xmlElemGetCheckValueGesture,
                                                new XAttribute( c_xmlElemClcID, ClcID.ToString() ),
                                                new XAttribute( c_xmlElemCombiID, CombiID.ToString() ) );
            return elemG;
            }


        // IXEP_GetCheckValueGesture

        public IXEP_GestureResult Run()
            {
            //<================================            
            RunActionOnOtherThread( () => m_sdfResultRequestService.CreateRequest( ClcID, CombiID ) );
            // Reading LastResults comes after this wait, so the check value reflects the state
            // once the application no longer reports busy.
            Wait4All();            

            // generate result
            var res                     = m_resultsOne.Resolve();
            // For example, last results with CheckValue 0.87 give Value 0.87; if LastResults is
            // null, the value is 0.0.
            res.Value                   = GetCheckValue();
            res.InputGesture            = XEP_eGestureType.eGetCheckValueGesture;
          
            return res;
            }


        private double GetCheckValue()
            {
            //<===================================
            if( m_lastResultsService.LastResults != null )
                { return m_lastResultsService.LastResults.CheckValue; }
            else
                { return 0.0; }
            }
        }
    }
