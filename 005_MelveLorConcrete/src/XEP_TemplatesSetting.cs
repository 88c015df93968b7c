/*
 * Holds the section check templates of a setting and converts them to and from XML. Reading clears
 * the list, looks for a TemplatesSetting child in the given element, and turns each
 * SectionCheckTemplate child into a new template from the resolver. Writing returns the
 * TemplatesSetting element with each template's own element appended. Resolve hands out a new
 * template without adding it to the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_Prism.Interfaces;
using MelveLor.ResTrans;
using XEP_SectionCheckInterfaces.Input;

namespace MelveLor.Concrete
    {
    /// <summary>
    /// templates setting
    /// </summary>        
    public class XEP_TemplatesSetting : IXEP_TemplatesSetting    
        {
        public const string c_xmlElemTemplatesSetting = "TemplatesSetting";

        private readonly IXEP_Resolver<IXEP_SectionCheckTemplate> m_resItem;



        public XEP_TemplatesSetting( IXEP_Resolver<IXEP_SectionCheckTemplate> resItem )
            {
            m_resItem = resItem;
            TemplatesXml = new List<IXEP_SectionCheckTemplate>();            
            }

       

        // IXEP_TemplatesXml

        public ICollection<IXEP_SectionCheckTemplate> TemplatesXml { get; private set; }
        

        // IXEP_XmlElemReader

        public void ReadXmlElement( XElement elemXmlInput )
            {            
            // Cleared before reading, so a missing TemplatesSetting child leaves no templates. A
            // null input makes the Element call fail inside the try, and it is reported as an XML
            // error of this setting.
            TemplatesXml.Clear();

            try
                {
                //<========================
                var elemTemplateSetting = elemXmlInput.Element( c_xmlElemTemplatesSetting );
                if( elemTemplateSetting == null )
                    { return; }
                //----------------------->
                var elemsTemplate = elemTemplateSetting.Elements( "SectionCheckTemplate" );
                // The loop only sees children named SectionCheckTemplate; any other child of
                // TemplatesSetting is ignored.
                foreach( var elemTempl in elemsTemplate )
                    {
                    //<========================
                    var templ = m_resItem.Resolve();                    
                    templ.ReadXmlElement( elemTempl );
                    // A template joins the list only after its read succeeded; templates read
                    // before a failing one stay in the list.
                    TemplatesXml.Add( templ );
                    //----------------------->
                    }
                //----------------------->
                }
            catch( Exception ex )
                {
                XEP_Exceptions.Throw<ArgumentException>( ex.CreateXmlError( c_xmlElemTemplatesSetting ) );
                }

           
            }


        // IXEP_XmlElemCreator

        public XElement CreateXmlElement()
            {
            //<===================
            XElement elemTemplSetting = new XElement( c_xmlElemTemplatesSetting );

            foreach( var templ in TemplatesXml )
                {                                
                elemTemplSetting.Add( templ.CreateXmlElement() );                
                }

            return elemTemplSetting;
            }


        /// <summary>
        /// The template returned here is not added to TemplatesXml; the caller must add it for it
        /// to be written out.
        /// </summary>
        public IXEP_SectionCheckTemplate Resolve()
            {
            //<===================
            return m_resItem.Resolve();
            }


        
        }
    }
