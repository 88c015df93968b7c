/*
 * Bundles the scripted gestures and their results for unit tests, reads and writes both under one
 * UnitTestSetting element, and runs the gestures. Reading finds the UnitTestSetting child of the
 * given element and lets the gesture list and the result list each look for their own child inside
 * it. When that child is absent, both are set to null and writing then emits an empty element.
 * RunAllGestrures replaces Results with a fresh object before running, so results read from XML
 * are discarded. The new list holds one result per gesture in run order.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete
    {
    /// <summary>
    /// Settings for unit Testing
    /// mocking Gestures of user
    /// </summary>
    public class XEP_UnitTestSetting : IXEP_UnitTestSetting
        {


        public const string c_xmlElemUnitTestSetting = "UnitTestSetting";

        private readonly IXEP_Resolver<IXEP_Gestures> m_resGest;
        private readonly IXEP_Resolver<IXEP_GestureResults> m_resRes;



        public XEP_UnitTestSetting( IXEP_Resolver<IXEP_Gestures> gestures,
                                    IXEP_Resolver<IXEP_GestureResults> results )
            {
            m_resGest = gestures;
            m_resRes = results;

            // Both start as new objects, so a setting that has not read any XML can still run and
            // write.
            Gestures = m_resGest.Resolve();
            Results = m_resRes.Resolve();
            }


      

        // IXEP_UnitTestSetting

        public IXEP_Gestures Gestures { get; set; }
        public IXEP_GestureResults Results { get; set; }


        public void RunAllGestrures()
            {
            //<=================================

            XEP_Exceptions.CheckNull<ArgumentException>( ResTrans.Language.NO_GESTURES, Gestures );

            // Resolving a new Results object drops earlier entries; with three gestures, the list
            // ends with three results in the same order.
            Results = m_resRes.Resolve();

            foreach( var gest in Gestures.Gestures )
                {
                var resGest = gest.Run();
                Results.GestureResults.Add( resGest );
                }
            }


        // IXEP_XmlElemReader        

        public void ReadXmlElement( XElement elemXmlInput )
            {
            var elemUnitTestSetting = elemXmlInput.Element( c_xmlElemUnitTestSetting );
            if( elemUnitTestSetting == null )
                {
                Gestures = null;
                Results = null;

                return;
                }

            try
                {
                //<=================================                                                               
                if( Gestures == null )  { Gestures = m_resGest.Resolve(); }
                if( Results == null )   { Results = m_resRes.Resolve(); }

                Gestures.ReadXmlElement( elemUnitTestSetting );
                // Both readers receive the same UnitTestSetting element, and each picks its own
                // child, Gestures or GestureResults.
                Results.ReadXmlElement( elemUnitTestSetting );
                //--------------------------------->   
                }
            catch( Exception ex )
                {
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemUnitTestSetting ) );
                }
            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<=================================
            XElement elemSetting = new XElement( c_xmlElemUnitTestSetting );

            // These null checks cover the state left after reading XML that had no UnitTestSetting
            // child.
            if( Gestures != null )
                {
                elemSetting.Add( Gestures.CreateXmlElement() );
                }

            if( Results != null )
                {
                elemSetting.Add( Results.CreateXmlElement() );
                }

            return elemSetting;
            }


       
        }
    }
