/*
 * Holds one gesture's outcome, a gesture type and a numeric value, and converts it to and from an
 * XML element. The element is named GestureResult and carries both fields as attributes. Value is
 * written with the current culture's double formatting, and InputGesture as the enum member name.
 * Reading first checks the element and its name, then parses both attributes. Any exception from
 * parsing is handed to XEP_Exceptions.Throw as an ArgumentException built from the element name.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using MelveLor.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// gesture result of one gesture
    /// </summary>
    public class XEP_GestureResult : IXEP_GestureResult
        {
        // vars                
        private const string c_xmlElemGestureResult     = "GestureResult";
        private const string c_xmlElemInputGesture      = "InputGesture";
        private const string c_xmlElemValue             = "Value";


        public XEP_GestureResult()
            {
            // A new result starts as a calculate-all result with Value 0 until a gesture or the
            // XML reader overwrites it.
            InputGesture = XEP_eGestureType.eCalculateAllGesture;                
            }


        // IXEP_GestureResult

        public XEP_eGestureType InputGesture { get; set; }

        public double Value { get; set; }



        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {
            //<===================================
                        
            XEP_Exceptions.CheckNull<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGestureResult, elemXmlInput );

            // The condition given to CheckBool is true when the element has another name, for
            // example InputGesture instead of GestureResult.
            XEP_Exceptions.CheckBool<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGestureResult, elemXmlInput.Name != c_xmlElemGestureResult );
          

            try
                {
                //<===========================
                                                    
                InputGesture    = elemXmlInput.AttributeAsEnum<XEP_eGestureType>( c_xmlElemInputGesture,  XEP_eGestureType.eCalculateAllGesture );
                // eCalculateAllGesture and 0.0 are passed as the default arguments of the
                // attribute readers, matching the constructor's initial state.
                Value           = elemXmlInput.GetAttributeValue( c_xmlElemValue, 0.0 );                
                //--------------------------->
                }
            catch( Exception ex ) 
                {
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemGestureResult ) );
                }
            }


        /// <summary>
        /// The attribute names match the ones ReadXmlElement looks up, so a created element can be
        /// read back. For example, a value of 2.5 becomes Value="2.5" under a culture with a dot as
        /// decimal separator.
        /// </summary>
        public XElement CreateXmlElement()
            {
            //<===================================


            XElement elemGestureRes = new XElement( c_xmlElemGestureResult,
                                                        new XAttribute( c_xmlElemValue, Value.ToString() ),
                                                        new XAttribute( c_xmlElemInputGesture, InputGesture.ToString() ) );


            return elemGestureRes;
            }
        }
    }
