/*
 * Keeps an ordered list of gesture results and maps it to and from XML. Reading takes a parent
 * element, looks for its GestureResults child, and builds one result per child element through the
 * resolver, which supplies a new result object for each. Writing returns the GestureResults
 * element itself, with every stored result appended. The element that CreateXmlElement returns
 * must therefore sit inside a parent before it can be read back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// all gesture results
    /// </summary>
    public class XEP_GestureResults : IXEP_GestureResults
        {
        public const string c_xmlElemGestureResults = "GestureResults";

        private readonly IXEP_Resolver<IXEP_GestureResult> m_resItem;


        public XEP_GestureResults( IXEP_Resolver<IXEP_GestureResult> resItem )
            {
            m_resItem = resItem;
            GestureResults = new List<IXEP_GestureResult>();
            }


        // IXEP_GestureResults

        public ICollection<IXEP_GestureResult> GestureResults { get; set; }




        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {
            // Cleared before any check, so a null input or a missing GestureResults child leaves
            // the collection empty instead of keeping old entries.
            GestureResults.Clear();

            //<===========================
            if( elemXmlInput == null )
                { return; }

            var elemGestResults = elemXmlInput.Element( c_xmlElemGestureResults );
            if( elemGestResults == null )
                { return; }

            try
                {                
                // next elements
                var elemsGestRes = elemGestResults.Elements();
                // Every child element is treated as a result whatever its name; the result's own
                // reader checks the name.
                foreach( var elemGest in elemsGestRes )
                    {
                    //<========================
                    // read one result                                                                                               
                    var gestRes = m_resItem.Resolve();
                    gestRes.ReadXmlElement( elemGest );
                    // Added only after a successful read. If a later child fails, the entries read
                    // so far stay in the collection while the error goes to XEP_Exceptions.Throw.
                    GestureResults.Add( gestRes ); 
                    //----------------------->   
                    }                
                }
            catch( Exception ex )
                {
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemGestureResults ) );
                }


            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<=================================          

            XElement elemGestResults = new XElement( c_xmlElemGestureResults );

            //... add all results
            foreach( var gestRes in GestureResults )
                {
                elemGestResults.Add( gestRes.CreateXmlElement() );
                }

            return elemGestResults;            
            }
        }
    }
