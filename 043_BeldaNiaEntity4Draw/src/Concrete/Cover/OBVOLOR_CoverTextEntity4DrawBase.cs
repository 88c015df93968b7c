/*
 * Base for the cover-value labels drawn around a cross-section. CreateVisualText builds one bold
 * label per cover type. The label text is the converted cover value. The label is placed at the
 * point GetTextPosition takes from the bounds, shifted by the bounds helper's per-type offset, and
 * aligned by type. Subclasses decide which cover types to label and call CreateVisualText for
 * each.
 */
using System;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVan.Model.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    internal abstract class OBVOLOR_CoverTextEntity4DrawBase : OBVOLOR_CoverEntity4DrawBase, IXEP_CoverTextRectangleEntity4Draw
    {
        protected readonly IXEP_BoundsHelper m_boundsHelp;

        public OBVOLOR_CoverTextEntity4DrawBase(string visualObjectName,
                                            IXEP_BoundsHelper boundsHelp, 
                                            IXEP_Entity4DrawContext context)
            :base(visualObjectName, context)
        {
            // Only the pens are set up here; the brushes used for label colour come from the base
            // class.
            m_boundsHelp = boundsHelp;
            var pen = new Pen();
            pen.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
            pen.Thickness = 1;

            this.DrawHelp.PenHelp.NotSelected = pen;
            this.SetPen(this.DrawHelp.PenHelp.NotSelected);
            this.DrawHelp.PenHelp.Selected.Thickness = 1;
            this.DrawHelp.PenHelp.Detailing.Thickness = 1;
        }

        protected string GetText(double coverValue, IXEP_DrawConventors conventors)
        {
            var text = string.Empty;
            // The value is formatted by the CSS length converter with null target type, parameter
            // and culture.
            text += $"{conventors.CssLenghtConventor.Convert(coverValue, null, null, null)}";
            return text;
        }

        /// <summary>
        /// Side labels are right-aligned; every other type is centred.
        /// </summary>
        protected TextAlignment GetHorizontalTextAlignment(XEP_eCoverValueType type)
        {
            var alligment = TextAlignment.Center;
            switch (type)
            {
                case XEP_eCoverValueType.eSide:
                    alligment = TextAlignment.Right;
                    break;
            }

            return alligment;

        }

        /// <summary>
        /// Top labels anchor at their bottom edge and bottom labels at their top edge; every other
        /// type is centred vertically.
        /// </summary>
        protected XEP_eVerticalTextAlligment GetVerticalTextAlligment(XEP_eCoverValueType type)
        {
            var alligment = XEP_eVerticalTextAlligment.eCenter;
            switch (type)
            {
                case XEP_eCoverValueType.eTop:
                    alligment = XEP_eVerticalTextAlligment.eBottom;
                    break;
                case XEP_eCoverValueType.eBottom:
                    alligment = XEP_eVerticalTextAlligment.eTop;
                    break;
            }

            return alligment;
        }

        protected IXEP_VisualText CreateVisualText(ZalraVan.Model.Abstract.Cover.IXEP_CoverData cover, Rect boundsCrossSection, double textHeight, XEP_eCoverValueType type)
        {
            var resText = m_resText.Resolve();
            resText.Brush = SelectBrushPen(cover, type, DrawHelp).Key;
            // The offset is looked up per type, so with grid text on, a bottom label moves by
            // 0.005 and a side label by 0.015.
            resText.Origin =  GetTextPosition(boundsCrossSection, type, m_boundsHelp.GetMoveLimit4GridOnOffCover(type));
            // Reads this type's value from the cover's Covers indexer.
            resText.Value = GetText(cover.Covers[type], DrawConventors);
            resText.HorizontalTextAlignment = GetHorizontalTextAlignment(type);
            resText.VerticalTextAlligment = GetVerticalTextAlligment(type);
            resText.Height = textHeight;
            resText.Bold = true;

            return resText;
        }

        /// <summary>
        /// Bottom moves Y down by the offset, top moves Y up, and side moves X left. For example, a
        /// side label with grid text on starts at the left-centre point with X reduced by 0.015.
        /// Passing useMoveLimit false leaves the edge point unshifted.
        /// </summary>
        protected virtual Point GetTextPosition(Rect boundsCrossSection, XEP_eCoverValueType type, double moveLimit, bool useMoveLimit = true)
        {
            Point pt = new Point();
            switch (type)
            {
                case XEP_eCoverValueType.eBottom:
                    pt = boundsCrossSection.GetBottomCenter();
                    if(useMoveLimit)
                        pt.Y -= moveLimit;
                    break;
                case XEP_eCoverValueType.eSide:
                    // The side cover is drawn at the left edge.
                    pt = boundsCrossSection.GetLeftCenter();
                    pt.Y = boundsCrossSection.GetLeftCenter().Y;
                    if(useMoveLimit)
                        pt.X -= moveLimit;
                    break;
                case XEP_eCoverValueType.eTop:
                    pt = boundsCrossSection.GetTopCenter();
                    if(useMoveLimit)
                        pt.Y += moveLimit;
                    break;
                default:
                    // Any other type goes through CheckNull with a null argument and
                    // NotImplementedException; if that returns, the origin stays at (0,0).
                    XEP_Exceptions.CheckNull<NotImplementedException>(Language.COVER_TEXT_RECT_ENUM, null);
                    break;
            }

            return pt;
        }
    }
}
