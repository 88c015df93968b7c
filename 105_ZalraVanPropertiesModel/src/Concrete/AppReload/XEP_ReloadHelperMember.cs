/*
 * Restores the active layout for a member reload. The recognizer derives a layout key and a
 * recognize key from the data directory and the shape manager. The layout manager activates that
 * layout key, and the member preparator fills the active layout from the recognize key. Its
 * free-layout result is returned unchanged to XEP_ReloadHelper.
 */
using System;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using JalteRex.EmdDirectory.Interface;


namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_ReloadHelperMember : IXEP_ReloadHelperMember
    {
        private readonly IXEP_LayoutPreparatorMember m_layoutPreparatorMember;
        private readonly IXEP_LayoutRecognizer m_recognizer;
        private readonly IXEP_EmdDirectory m_emdDir;

        public XEP_ReloadHelperMember(IXEP_LayoutPreparatorMember layoutPreparatorMember,
            IXEP_LayoutRecognizer recognizer, IXEP_EmdDirectory emdDir)
        {
            m_emdDir = emdDir;
            m_recognizer = recognizer;
            m_layoutPreparatorMember = layoutPreparatorMember;
        }

        public bool Run(IXEP_ShapeManager shapeManager, IXEP_ReinforcementLayoutManger layoutManager)
        {
            // A null shape manager or layout manager throws before any recognition runs.
            XEP_Exceptions.CheckNull<ArgumentNullException>(nameof(XEP_ReloadHelperMember), shapeManager, layoutManager);
            IXEP_eReinfRecognitionResult recRes = IXEP_eReinfRecognitionResult.eUnknownLayout;
            IXEP_RecognizeKey recKeyEmd;
            var layoutKey = m_recognizer.RecognizeLayout(m_emdDir, shapeManager, out recRes, out recKeyEmd);
            // The active layout must be prepared from the key before it is read below. The key's
            // member type is also copied onto the shape manager.
            layoutManager.PrepareActiveLayout(layoutKey);
            shapeManager.MemberType = layoutKey.MemberType;
            return m_layoutPreparatorMember.Run(recKeyEmd, layoutManager.ActiveLayout,
                layoutManager.LongLayoutData.Layouts, layoutManager.ShearLayoutData.Layouts);
        }
    }
}
