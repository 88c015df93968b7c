/*
 * Holds the editable data of one free stirrup, its stirrup settings and its list of branches, and
 * turns it into a drawing model or into and out of XML. Resolvers supplied at construction create
 * the free stirrup model, the stirrup and each branch read from XML, so the class builds none of
 * these directly. PrepareName builds the name from ID, so it gives a meaningful result only after
 * ID is set; the preparator in this document passes it as the callback of AddCorrectlyWithID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.SharedConcrete;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Extensions;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.FreeStirrups
{
    /// <summary>
    /// Defines the <see cref="XEP_FreeStirrupProperties" />
    /// </summary>
    internal class XEP_FreeStirrupProperties :
        XEP_IHaveNameID,
        IXEP_FreeStirrupProperties
    {
        #region Promennne
        /// <summary>
        /// Supplies the free stirrup model that CreateModel4Draw fills in.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeStirrup> m_resolver;
        /// <summary>
        /// Creates one branch for every StirrupBranch child element read in ReadXmlElement.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_StirrupBranch> m_resolverBranch;
        /// <summary>
        /// Handed to StirrupData.CreateStirrup so the stirrup data can build the stirrup object for
        /// the drawing model.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_Stirrup> m_resolverStirrup;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_FreeStirrupProperties"/> class.
        /// </summary>
        /// <param name="resolver">The resolver<see cref="IXEP_Resolver{IXEP_FreeStirrup}"/></param>
        /// <param name="resolverStirrup">The resolverStirrup<see cref="IXEP_Resolver{IXEP_Stirrup}"/></param>
        /// <param name="resolverBranch">The resolverBranch<see cref="IXEP_Resolver{IXEP_StirrupBranch}"/></param>
        /// <param name="stirrupData">The stirrupData<see cref="IXEP_StirrupData"/></param>
        public XEP_FreeStirrupProperties(IXEP_Resolver<IXEP_FreeStirrup> resolver, IXEP_Resolver<IXEP_Stirrup> resolverStirrup, IXEP_Resolver<IXEP_StirrupBranch> resolverBranch, IXEP_StirrupData stirrupData)
        {
            m_resolverBranch = resolverBranch;
            m_resolver = resolver;
            StirrupData = stirrupData;
            m_resolverStirrup = resolverStirrup;
            Branches = new List<IXEP_StirrupBranch>();
        }
        #endregion
        #region Promennne
        private const string c_namePattern = "S{0}";
        /// <summary>
        /// Gets or sets the StirrupData
        /// </summary>
        public IXEP_StirrupData StirrupData { get; set; }

        /// <summary>
        /// Gets or sets the Branches
        /// </summary>
        public IList<IXEP_StirrupBranch> Branches { get; set; }
        /// <summary>
        /// Defines the c_xmlElemName 
        /// </summary>
        public const string c_xmlElemName = "FreeStirrup";
        public void PrepareName()
        {
            // With ID 3 the pattern gives the name S3.
            Name = string.Format(c_namePattern, ID);
        }
        /// <summary>
        /// The CreateModel4Draw
        /// </summary>
        /// <returns>The <see cref="IXEP_FreeStirrup"/></returns>
        public IXEP_FreeStirrup CreateModel4Draw()
        {
            // The model comes from the resolver and is then filled from the stirrup data and the
            // branches held here.
            var item = m_resolver.Resolve();
            item.OwnerShapeID = 0;
            item.Stirrup = StirrupData.CreateStirrup(m_resolverStirrup);
            // The whole Branches list is passed in a single call.
            item.Stirrup.AddOneBranch(Branches);
            return item;
        }
        #endregion
        #region Xml        
        /// <summary>
        /// The ReadXmlElement
        /// </summary>
        /// <param name="elemXmlInput">The elemXmlInput<see cref="XElement"/></param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Branches are cleared before the input is checked, so a rejected element still leaves
            // this object with no branches.
            Branches.Clear();
            // A null element or one not named FreeStirrup is rejected here, outside the try block,
            // so this error is not rewrapped by the catch below.
            XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);
            try
            {
                BaseReadAttributes(elemXmlInput);
                StirrupData.ReadXmlElement(elemXmlInput.Element("Stirrup"));
                var xBranches = elemXmlInput.Elements("StirrupBranch");
                foreach (var xElem in xBranches)
                {
                    // Branches are appended in the document order of the StirrupBranch elements.
                    var branch = m_resolverBranch.Resolve();
                    branch.ReadXmlElement(xElem);
                    Branches.Add(branch);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading attributes, stirrup data or branches is rethrown as an
                // ArgumentException built from the original exception and the element name;
                // branches added before the failure stay in the list.
                XEP_Exceptions.Throw<ArgumentException>(e.CreateXmlError(c_xmlElemName));
            }
        }

        /// <summary>
        /// The CreateXmlElement
        /// </summary>
        /// <returns>The <see cref="XElement"/></returns>
        public XElement CreateXmlElement()
        {
            XElement xElem;
            // The ID and name are written as the attributes that ReadXmlElement reads through
            // BaseReadAttributes.
            xElem = new XElement(c_xmlElemName);
            BaseCreateAttributes(xElem);
            // The stirrup data is written first and the branches follow in list order; the reader
            // finds these children by name and keeps that branch order.
            xElem.Add(StirrupData.CreateXmlElement());
            foreach (var item in Branches)
            {
                xElem.Add(item.CreateXmlElement());
            }
            return xElem;
        }
        #endregion
    }
}
