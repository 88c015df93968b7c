using System;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// One "Bar" element of Reinforcement.emd: a longitudinal bar at X, Y of diameter D, its
    /// material reference and flags.
    /// </summary>
    internal class XEP_EmdBarData : IXEP_EmdBarData
    {
        private const string c_refMaterial = XEP_EmdFileConstants.c_refAttributeEmdTag + OBVOLOR_EmdNames.c_keyBarMaterial;

        public XEP_EmdBarData()
        {
            RefMaterial = string.Empty;
            IsActive = 1;
            IsTorsion = 1;
        }

        public int ComponentID { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double D { get; set; }
        public string RefMaterial { get; set; }
        public int IsActive { get; set; }
        public int IsDetailing { get; set; }
        public int IsTorsion { get; set; }

        /// <summary>
        /// The area is that of a round bar of diameter D.
        /// </summary>
        public IXEP_BarIO Create()
        {
            return new XEP_BarIO
            {
                X = X,
                Y = Y,
                D = D,
                Area = Math.PI * D * D / 4.0,
                RefMaterial = RefMaterial,
                IsActive = IsActive,
                IsDetailing = IsDetailing,
                IsTorsion = IsTorsion
            };
        }

        public void CreateFrom(IXEP_BarIO barIO, int compID, string matName, int isActive, int isDetailing, int isTorsion)
        {
            ComponentID = compID;
            X = barIO.X;
            Y = barIO.Y;
            D = barIO.D;
            RefMaterial = matName;
            IsActive = isActive;
            IsDetailing = isDetailing;
            IsTorsion = isTorsion;
        }

        public void CreateFrom(IXEP_BarIO barIO, int compID, int isActive)
        {
            CreateFrom(barIO, compID, barIO.RefMaterial, isActive, barIO.IsDetailing, barIO.IsTorsion);
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyBar;
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarComponentID, ComponentID.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarX, X.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarY, Y.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarD, D.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(c_refMaterial, RefMaterial));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarIsActive, IsActive.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarIsDetailing, IsDetailing.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyBarIsTorsion, IsTorsion.ToString()));
            return elem;
        }

        /// <summary>
        /// The flags are optional and keep their defaults when the file leaves them out.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            ComponentID = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarComponentID)?.GetIntValue() ?? 0;
            X = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarX).GetDoubleValue();
            Y = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarY).GetDoubleValue();
            D = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarD).GetDoubleValue();
            RefMaterial = elem.GetAttribute(c_refMaterial)?.Value ?? string.Empty;
            IsActive = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarIsActive)?.GetIntValue() ?? 1;
            IsDetailing = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarIsDetailing)?.GetIntValue() ?? 0;
            IsTorsion = elem.GetAttribute(OBVOLOR_EmdNames.c_keyBarIsTorsion)?.GetIntValue() ?? 1;
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyBar;
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keyBarX, OBVOLOR_EmdNames.c_keyBarY, OBVOLOR_EmdNames.c_keyBarD);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
