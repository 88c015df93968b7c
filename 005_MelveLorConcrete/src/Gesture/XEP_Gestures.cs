/*
 * Holds the scripted user gestures of one run, reads them from XML, writes them back and runs them
 * in order. The constructor builds a lookup from each known XML element name to the resolver that
 * creates that gesture type. While reading, every child of the Gestures element is matched by
 * name, a new gesture is resolved, it reads its own element and is appended. RunAll calls Run on
 * each gesture in list order and drops the returned results, unlike the unit test setting, which
 * collects them. Writing mirrors reading, producing a Gestures element with one child per gesture.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_Prism.Interfaces;
using MelveLor.ResTrans;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// all Gesture of one user
    /// </summary>
    public class XEP_Gestures : IXEP_Gestures
        {
        // vars        
        public const string c_xmlElemGestures = "Gestures";

        /// <summary>
        /// Values are stored as object because the two resolvers have different generic types;
        /// CreateGesture casts each one back using the same name key.
        /// </summary>
        private readonly Dictionary<string, object> m_resolvers;
                


        public XEP_Gestures(    IXEP_Resolver<IXEP_CalculateAllGesture>     resCalculateAllGesture,
                                IXEP_Resolver<IXEP_GetCheckValueGesture>    resGetCheckValueGesture )
            {
            m_resolvers = new Dictionary<string, object>();

            // Keys come from the gestures' public element-name constants. The switch in
            // CreateGesture and this table must use the same names for a gesture type to be
            // readable.
            m_resolvers[XEP_CalculateAllGesture.c_xmlElemCalculateAllGesture]           = resCalculateAllGesture;
            m_resolvers[XEP_GetCheckValueGesture.c_xmlElemGetCheckValueGesture]         = resGetCheckValueGesture;

            Gestures = new List<IXEP_Gesture>();
            }


        // IXEP_Gestures

        public ICollection<IXEP_Gesture> Gestures { get; set; }


        public void RunAll()
            {
            //<=============================

            foreach( var gest in Gestures )
                {
                gest.Run();
                }            
            }



        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {
            // Cleared first, so a null input or a missing Gestures child yields an empty list.
            Gestures.Clear();


            //<===========================
            if( elemXmlInput == null )
                { return; }

            var elemGestures = elemXmlInput.Element( c_xmlElemGestures );
            if( elemGestures == null )
                { return; }

            try
                {                
                // next elements
                var elemsGestures = elemGestures.Elements();
                foreach( var elemGest in elemsGestures )
                    {
                    //<========================
                    // determine gesture type
                    var gest = CreateGesture( elemGest );
                    // The new gesture checks and reads its own element; for example, a
                    // GetCheckValueGesture takes ClcID and CombiID from it.
                    gest.ReadXmlElement( elemGest );

                    Gestures.Add( gest ); 
                    //----------------------->
                    }                
                }
            catch( Exception ex )
                {
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemGestures ) );
                }

            
            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<=================================          

            XElement elemGestures = new XElement( c_xmlElemGestures );

            //... add all Gestures
            foreach( var gest in Gestures )
                {
                elemGestures.Add( gest.CreateXmlElement() );
                }


             return elemGestures;
            }

       



        /// <summary>
        /// create gesture by name of xml element
        /// </summary>        
        private IXEP_Gesture CreateGesture( XElement elemXml )
            {
            XEP_Exceptions.CheckNull<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGestures, elemXml );

            var nodeName                = elemXml.Name.ToString();            
            // The condition passed here is true for any element name not in the resolver table,
            // such as a misspelt gesture name.
            XEP_Exceptions.CheckBool<ArgumentException>( Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemGestures, !m_resolvers.ContainsKey( nodeName ) );

            switch( nodeName )
                {
                case XEP_CalculateAllGesture.c_xmlElemCalculateAllGesture                   :   { return ((IXEP_Resolver<IXEP_CalculateAllGesture>)m_resolvers[nodeName]).Resolve(); }                
                case XEP_GetCheckValueGesture.c_xmlElemGetCheckValueGesture                 :   { return ((IXEP_Resolver<IXEP_GetCheckValueGesture>)m_resolvers[nodeName]).Resolve(); }

                default                                                                     :   return null;
                }
            }
        }
    }
