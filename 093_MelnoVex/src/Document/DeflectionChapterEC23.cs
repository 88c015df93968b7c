/*
 * Builds the deflection chapter of an HTML report from a deflection check result. Chapter adds its
 * sections in a fixed order and passes each section-building method to the writer. The stiffness
 * and deflection sections are added only when the cast result and its data exist. Every section
 * method reads the shared _deflectionResultVM and wraps its values in paragraph, variable-line and
 * equation items. Each method's local AddDir helper is called once, with the Z-suffixed values
 * only.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Document.Checks.Deflection;
using HtmlSupport;
using System;
using System.Collections.Generic;

namespace MelnoVex.Document
{
    /// <summary>
    /// Passes the deflection chapter kind and a new CodeTableBuilderEC23 to the base builder, which
    /// also receives the picture handler, settings, cross-section, result and variables.
    /// </summary>
    public class DeflectionChapterEC23 : CodeDocumentBuilder
    {
        /// <summary>
        /// Holds the result cast to the deflection type. It is null when the constructor receives
        /// another BaseCheckResultVM subtype, so Chapter must check it before adding any section
        /// that reads it.
        /// </summary>
        private readonly MelnoVex.Results.DeflectionResultEC23VM _deflectionResultVM;

        public DeflectionChapterEC23(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            MelnoVex.Results.BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(
                pictureHandler,
                documentSettings,
                reinforcedCrossSectionVM,
                baseCheckResultVM,
                ResultSceneCreator.EChapter.DeflectionChapter,
                new CodeTableBuilderEC23(),
                variables)
        {
            // The as cast yields null instead of throwing when the result is not a
            // DeflectionResultEC23VM. That lets the chapter still render its general sections.
            _deflectionResultVM = baseCheckResultVM as MelnoVex.Results.DeflectionResultEC23VM;
        }

        /// <summary>
        /// Adds the report sections in reading order. Main result, basic data and internal forces
        /// always come first, and nonconformities always come last. Everything in between depends
        /// on what data the result holds.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.InternalForces,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable));
            // The null-conditional skips both stiffness sections when the result is missing or has
            // no Stiffness. The two stiffness section methods read Stiffness without a check, so
            // they depend on this guard.
            if (_deflectionResultVM?.Stiffness != null)
            {
                writer.AddSection("GUI_StiffnessOverview",
                    new DocumentHtmlBuilder.HtmlDocumentItems(StiffnessOverviewTableSection));
                writer.AddSection("GUI_StiffnessKCoefficients",
                    new DocumentHtmlBuilder.HtmlDocumentItems(StiffnessKCoefficientsSection));
            }
            // The null test must stay ahead of HasDeflectionEquationData. That method dereferences
            // the view model, and the && short-circuit prevents a null dereference.
            if (_deflectionResultVM != null && HasDeflectionEquationData())
            {
                writer.AddSection("GUI_Deflection_LinearAnalysisResults",
                    new DocumentHtmlBuilder.HtmlDocumentItems(SolverValuesSection));
                // The shrinkage section is added only for a nonzero ShrEpsCsZ.
                // TotalDeflectionSection and RelativeDeflectionSection test the same value to set
                // their hasShrinkage flag, so the chapter and the equations stay consistent.
                if (!Numeric.IsZero(_deflectionResultVM.ShrEpsCsZ))
                {
                    writer.AddSection("GUI_Deflection_ShrinkageDeflection",
                        new DocumentHtmlBuilder.HtmlDocumentItems(ShrinkageDeflectionSection));
                }
                writer.AddSection("GUI_Deflection_TotalDeflection",
                    new DocumentHtmlBuilder.HtmlDocumentItems(TotalDeflectionSection));
                writer.AddSection("GUI_Deflection_RelativeDeflection",
                    new DocumentHtmlBuilder.HtmlDocumentItems(RelativeDeflectionSection));
                writer.AddSection("GUI_Deflection_CheckTotal",
                    new DocumentHtmlBuilder.HtmlDocumentItems(CheckTotalDeflectionSection));
                writer.AddSection("GUI_Deflection_CheckRelative",
                    new DocumentHtmlBuilder.HtmlDocumentItems(CheckRelativeDeflectionSection));
            }
            writer.AddSection(bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
        }

        /// <summary>
        /// Replaces the base main header with a single translated caption paragraph in the
        /// main-title style.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_CaptionName"), "paragraph-main-title")
            };
        }

        /// <summary>
        /// Called only when Chapter has confirmed that Stiffness is non-null. The trailing true
        /// argument is passed to the table unchanged.
        /// </summary>
        private IHtmlDocumentItem[] StiffnessOverviewTableSection()
        {
            return new IHtmlDocumentItem[]
            {
                new StiffnessOverviewTableEC23(DocumentSettings, Variables, _deflectionResultVM.Stiffness,
                    new VALTETIAStringTranslate("GUI_StiffnessOverview"), true)
            };
        }

        /// <summary>
        /// Shares the Stiffness guard in Chapter with the overview table section. It builds the
        /// coefficient table from the same Stiffness object.
        /// </summary>
        private IHtmlDocumentItem[] StiffnessKCoefficientsSection()
        {
            return new IHtmlDocumentItem[]
            {
                new StiffnessKCoefficientsTableEC23(DocumentSettings, Variables, _deflectionResultVM.Stiffness,
                    new VALTETIAStringTranslate("GUI_StiffnessKCoefficients"), true)
            };
        }

        /// <summary>
        /// Lists the solver outputs as two variable lines under a table title: first the absolute
        /// values, then the relative ones. Both lines list the same quantities in the same order.
        /// </summary>
        private IHtmlDocumentItem[] SolverValuesSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();

            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_LinearAnalysisResults"), "paragraph-table-title"));

            // Absolute values: the UG, ULong and the characteristic and frequent UTot values for
            // Z.
            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Defl_UG_abs, vm.UGAbsZ),
                (EnumVariable.Defl_ULong_abs, vm.ULongAbsZ),
                (EnumVariable.Defl_UTot_char_abs, vm.UTotCharAbsZ),
                (EnumVariable.Defl_UTot_freq_abs, vm.UTotFreqAbsZ)));

            // Relative counterparts of the previous line, paired with different EnumVariable keys.
            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Defl_UG, vm.UGRelZ),
                (EnumVariable.Defl_ULong, vm.ULongRelZ),
                (EnumVariable.Defl_UTot_char_rel, vm.UTotCharRelZ),
                (EnumVariable.Defl_UTot_freq_rel, vm.UTotFreqRelZ)));

            return items.ToArray();
        }

        /// <summary>
        /// Lays out the shrinkage derivation step by step. Each coefficient is first listed as a
        /// variable line and then used by its equation. The section ends with the WshrZ equation,
        /// which combines KIZ, KsZ and DeltaLtEpscZ.
        /// </summary>
        private IHtmlDocumentItem[] ShrinkageDeflectionSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();
            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_ShrinkageDeflection"), "paragraph-table-title"));

            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Stiffness_Zeta, vm.ShrZetaZ),
                (EnumVariable.Defl_IyG, vm.ShrIyGrossZ),
                (EnumVariable.Defl_IyCr, vm.ShrIyCrZ)));
            // Shows how KIZ follows from ShrZetaZ and the gross and cracked Iy values listed on
            // the line above.
            items.Add(new KIDeflEquationEC23(vm.KIZ, vm.ShrZetaZ, vm.ShrIyGrossZ, vm.ShrIyCrZ, DocumentSettings, Variables));

            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Defl_RhoL, vm.ShrRhoLZ)));

            // This is an exact comparison with 1.0, not a Numeric tolerance test. When KsZ is
            // exactly 1.0, the Ks equation is omitted, but ShrRhoLZ is still listed above.
            if (vm.KsZ != 1.0)
            {
                items.Add(new KsDeflEquationEC23(vm.KsZ, vm.ShrRhoLZ, DocumentSettings, Variables));
            }

            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Es, vm.ShrEsZ),
                (EnumVariable.Ec_eff_Z_11, vm.ShrEcEffZ),
                (EnumVariable.Defl_EpsCs, vm.ShrEpsCsZ),
                (EnumVariable.Defl_Sy, vm.ShrSyZ)));
            // Shows how ShrKappaZ is obtained from Es, the effective Ec, EpsCs, Sy and the gross
            // Iy. These are the values listed on the line just above, plus ShrIyGrossZ.
            items.Add(new InvREpsCsDeflEquationEC23(
                vm.ShrKappaZ, vm.ShrEsZ, vm.ShrEcEffZ, vm.ShrEpsCsZ, vm.ShrSyZ, vm.ShrIyGrossZ,
                DocumentSettings, Variables));

            // The extent is the distance between the shrinkage span ends, whatever order they come
            // in. For example, ends at 8 and 2 give 6. When both ends coincide, for example 3 and
            // 3, the absolute SpanLengthZ is used instead.
            var extentLength = Math.Abs(vm.ShrSpanEndZ - vm.ShrSpanStartZ);
            if (Numeric.IsZero(extentLength))
            {
                extentLength = Math.Abs(vm.SpanLengthZ);
            }
            // Taking the min and max makes the support positions independent of the order in which
            // the view model stores the two ends.
            var minSupport = Math.Min(vm.ShrSpanStartZ, vm.ShrSpanEndZ);
            var maxSupport = Math.Max(vm.ShrSpanStartZ, vm.ShrSpanEndZ);
            double distanceFromFixedEnd;
            // For a cantilever, the fixed end is the lower support when ShrCantileverFixedAtStartZ
            // is set, and the upper support otherwise. The distance to it is taken as an absolute
            // value.
            if (vm.ShrIsCantileverZ)
            {
                var fixedEndX = vm.ShrCantileverFixedAtStartZ ? minSupport : maxSupport;
                distanceFromFixedEnd = Math.Abs(vm.ShrSectionPositionZ - fixedEndX);
            }
            else
            {
                // For a beam, the distance is measured from the lower support and keeps its sign,
                // so a section before that support gives a negative value here.
                distanceFromFixedEnd = vm.ShrSectionPositionZ - minSupport;
            }
            // Clamps the distance into the range 0 to extentLength. For example, with a lower
            // support at 2 and an extent of 6, a position of 9 gives 7, which is clamped to 6. A
            // position of 1 gives -1, which is clamped to 0.
            if (distanceFromFixedEnd < 0.0)
            {
                distanceFromFixedEnd = 0.0;
            }
            else if (distanceFromFixedEnd > extentLength)
            {
                distanceFromFixedEnd = extentLength;
            }

            // Prints the L and x values that the following delta equation actually uses, so the
            // report shows the clamped distance.
            items.Add(new ShrinkageVariablesLineEC23(DocumentSettings, Variables,
                (EnumVariable.Defl_L, extentLength),
                (EnumVariable.X_Loc, distanceFromFixedEnd)));

            // The cantilever equation takes only the distance. The beam equation also needs
            // extentLength.
            if (vm.ShrIsCantileverZ)
            {
                items.Add(new DeltaCantileverDeflEquationEC23(
                    vm.DeltaLtEpscZ, vm.ShrKappaZ, distanceFromFixedEnd,
                    DocumentSettings, Variables));
            }
            else
            {
                items.Add(new DeltaBeamDeflEquationEC23(
                    vm.DeltaLtEpscZ, vm.ShrKappaZ, distanceFromFixedEnd, extentLength,
                    DocumentSettings, Variables));
            }
            items.Add(new WshrDeflEquationEC23(vm.WshrZ, vm.KIZ, vm.KsZ, vm.DeltaLtEpscZ,
                DocumentSettings, Variables));

            return items.ToArray();
        }

        /// <summary>
        /// Requires Z data and a nonzero KStGZ. The view model must be non-null, which Chapter
        /// checks first.
        /// </summary>
        private bool HasDeflectionEquationData()
        {
            var vm = _deflectionResultVM;
            return vm.HasZ && !Numeric.IsZero(vm.KStGZ);
        }

        /// <summary>
        /// Lists the absolute deflection derivation as a fixed chain: wc, then w1, w2 and the two
        /// w3 values, then the characteristic and frequent totals and maximums. Every value comes
        /// precomputed from the view model and is only displayed.
        /// </summary>
        private IHtmlDocumentItem[] TotalDeflectionSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();

            // AddDir takes every value as a parameter, so its body does not depend on a direction
            // suffix. Only the hasShrinkage flag reads the view model directly.
            void AddDir(
                bool hasDir,
                double kstG, double uG_abs, double uPerm, double uLong_abs, double uLong,
                double kstlt, double kltlt, double wshr,
                double uTot_char_abs, double uTot, double ksttot_char,
                double w1_abs, double w2_abs, double w3_char_abs,
                double wtot_char_abs, double wmax_char_abs,
                double uTot_freq_abs, double uTot_freq_rel, double ksttot_freq,
                double w3_freq_abs, double wtot_freq_abs, double wmax_freq_abs,
                double wc)
            {
                // Returns without adding equations when there is no Z data or KStG is zero. The
                // section then holds only its title.
                if (!hasDir) return;
                if (Numeric.IsZero(kstG)) return;

                items.Add(new WcDeflEquationEC23(wc, DocumentSettings, Variables));

                items.Add(new W1AbsDeflEquationEC23(
                    uG_abs, uPerm, kstG, w1_abs, DocumentSettings, Variables));
                // hasShrinkage uses the same ShrEpsCsZ test as Chapter. The w2 equation shows the
                // shrinkage term only when the shrinkage section was added.
                items.Add(new W2AbsDeflEquationEC23(
                    uLong_abs, uLong, kstlt, kltlt, wshr, w2_abs,
                    hasShrinkage: !Numeric.IsZero(vm.ShrEpsCsZ),
                    DocumentSettings, Variables));
                items.Add(new W3CharAbsDeflEquationEC23(
                    uTot_char_abs, uTot, uG_abs, uPerm, ksttot_char, kstG, w3_char_abs,
                    DocumentSettings, Variables));
                items.Add(new W3FreqAbsDeflEquationEC23(
                    uTot_freq_abs, uTot_freq_rel, uG_abs, uPerm, ksttot_freq, kstG,
                    w3_freq_abs, DocumentSettings, Variables));
                items.Add(new WTotCharAbsDeflEquationEC23(
                    wc, w1_abs, w2_abs, w3_char_abs, wtot_char_abs,
                    DocumentSettings, Variables));
                items.Add(new WTotFreqAbsDeflEquationEC23(
                    wc, w1_abs, w2_abs, w3_freq_abs, wtot_freq_abs,
                    DocumentSettings, Variables));
                items.Add(new WMaxCharAbsDeflEquationEC23(
                    wtot_char_abs, wc, wmax_char_abs,
                    DocumentSettings, Variables));
                items.Add(new WMaxFreqAbsDeflEquationEC23(
                    wtot_freq_abs, wc, wmax_freq_abs,
                    DocumentSettings, Variables));
            }

            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_TotalDeflection"), "paragraph-table-title"));

            // The arguments are positional doubles and must follow AddDir's parameter order
            // exactly, because a swapped pair still compiles. Note that uPerm receives UGRelZ and
            // uLong receives ULongRelZ.
            AddDir(vm.HasZ, vm.KStGZ, vm.UGAbsZ, vm.UGRelZ, vm.ULongAbsZ, vm.ULongRelZ,
                vm.KStLtZ, vm.KLtLtZ, vm.WshrZ,
                vm.UTotCharAbsZ, vm.UTotCharRelZ, vm.KStTotCharZ,
                vm.W1AbsZ, vm.W2AbsZ, vm.W3CharAbsZ, vm.WtotCharAbsZ, vm.WmaxCharAbsZ,
                vm.UTotFreqAbsZ, vm.UTotFreqRelZ, vm.KStTotFreqZ, vm.W3FreqAbsZ,
                vm.WtotFreqAbsZ, vm.WmaxFreqAbsZ, vm.WcZ);

            return items.ToArray();
        }

        /// <summary>
        /// Mirrors the total section for relative deflections. Unlike that section, it derives w1,
        /// the qp maximum and the frequent total and maximum locally from other view model values.
        /// </summary>
        private IHtmlDocumentItem[] RelativeDeflectionSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();

            void AddDir(
                bool hasDir,
                double kstG, double uPerm_rel, double uPerm_abs, double uLong,
                double kstlt, double kltlt, double wshr,
                double uTot, double ksttot,
                double w2_rel, double w3_char_rel, double wMax_char_rel,
                double wc,
                double uTot_freq_rel, double ksttot_freq, double w3_freq_rel)
            {
                if (!hasDir) return;
                if (Numeric.IsZero(kstG)) return;

                // For example, a uPerm_rel of 0.5 and a kstG of 2 give a w1_rel of 1.0.
                var w1_rel = uPerm_rel * kstG;
                // Adds wc back to the characteristic maximum. For example, a wMax_char_rel of 2.0
                // and a wc of 0.2 give 2.2.
                var wMax_qp_rel = wMax_char_rel + wc;
                // The frequent total sums the four components, and the frequent maximum removes wc
                // again. For example, wc 0.2, w1 1.0, w2 0.8 and w3 0.3 give a total of 2.3 and a
                // maximum of 2.1.
                var wTot_freq_rel = wc + w1_rel + w2_rel + w3_freq_rel;
                var wMax_freq_rel = wTot_freq_rel - wc;

                items.Add(new WcDeflEquationEC23(wc, DocumentSettings, Variables));

                items.Add(new W1RelDeflEquationEC23(
                    uPerm_rel, kstG, w1_rel, DocumentSettings, Variables));
                items.Add(new W2RelDeflEquationEC23(
                    uLong, kstlt, kltlt, wshr, w2_rel,
                    hasShrinkage: !Numeric.IsZero(vm.ShrEpsCsZ),
                    DocumentSettings, Variables));
                items.Add(new W3CharRelDeflEquationEC23(
                    uTot, ksttot, uPerm_rel, kstG, w3_char_rel,
                    DocumentSettings, Variables));
                items.Add(new W3FreqRelDeflEquationEC23(
                    uTot_freq_rel, ksttot_freq, uPerm_rel, kstG, w3_freq_rel,
                    DocumentSettings, Variables));
                // The characteristic total equation receives wMax_qp_rel as its result value. The
                // frequent total equation below receives the locally summed wTot_freq_rel.
                items.Add(new WTotCharRelDeflEquationEC23(
                    wc, w1_rel, w2_rel, w3_char_rel, wMax_qp_rel,
                    DocumentSettings, Variables));
                items.Add(new WTotFreqRelDeflEquationEC23(
                    wc, w1_rel, w2_rel, w3_freq_rel, wTot_freq_rel,
                    DocumentSettings, Variables));
                items.Add(new WMaxCharRelDeflEquationEC23(
                    wMax_qp_rel, wc, wMax_char_rel,
                    DocumentSettings, Variables));
                items.Add(new WMaxFreqRelDeflEquationEC23(
                    wTot_freq_rel, wc, wMax_freq_rel,
                    DocumentSettings, Variables));
            }

            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_RelativeDeflection"), "paragraph-table-title"));

            // The argument order must match AddDir. The second and third arguments are UGRelZ,
            // then UGAbsZ.
            AddDir(vm.HasZ, vm.KStGZ, vm.UGRelZ, vm.UGAbsZ, vm.ULongRelZ,
                vm.KStLtZ, vm.KLtLtZ, vm.WshrZ,
                vm.UTotCharRelZ, vm.KStTotCharZ,
                vm.W2RelZ, vm.W3CharRelZ, vm.WmaxCharRelZ,
                vm.WcZ,
                vm.UTotFreqRelZ, vm.KStTotFreqZ, vm.W3FreqRelZ);

            return items.ToArray();
        }


        /// <summary>
        /// Shows three limit checks: characteristic, frequent and quasi-permanent. For each one it
        /// shows the combined deflection, the limit from span and ratio, and the resulting
        /// utilization. A final equation shows the governing utilization of the three.
        /// </summary>
        private IHtmlDocumentItem[] CheckTotalDeflectionSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();

            void AddDir(
                bool hasDir,
                double kstG,
                double n_char, double spanLength, double wLim_char,
                double w1_abs, double w2_abs, double w3_char_abs, double w3_freq_abs,
                double wc,
                double w23_char, double w23_freq, double w12c_qp,
                double uc_char, double uc_freq, double uc_qp, double uc,
                double n_freq, double wLim_freq,
                double n_qp, double wLim_qp)
            {
                if (!hasDir) return;
                if (Numeric.IsZero(kstG)) return;
                // Beyond the Z data and KStG guards, a characteristic limit ratio of zero or less
                // suppresses every check in this section, including the frequent and
                // quasi-permanent ones.
                if (n_char <= 0) return;

                // The characteristic check combines w2 with the characteristic w3. The frequent
                // check below uses the same w2 with the frequent w3.
                items.Add(new W23DeflEquationEC23(
                    EnumVariable.Defl_W23_char, w23_char,
                    EnumVariable.Defl_W2_abs, w2_abs,
                    EnumVariable.Defl_W3_char_abs, w3_char_abs,
                    DocumentSettings, Variables));
                // Each limit equation takes the span length and its own ratio, so the three checks
                // can have different limits for the same span.
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_char, spanLength, n_char, wLim_char,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_char, uc_char,
                    EnumVariable.Defl_W23_char, w23_char,
                    EnumVariable.Defl_WLim_char, wLim_char,
                    DocumentSettings, Variables));

                items.Add(new W23DeflEquationEC23(
                    EnumVariable.Defl_W23_freq, w23_freq,
                    EnumVariable.Defl_W2_abs, w2_abs,
                    EnumVariable.Defl_W3_freq_abs, w3_freq_abs,
                    DocumentSettings, Variables));
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_freq, spanLength, n_freq, wLim_freq,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_freq, uc_freq,
                    EnumVariable.Defl_W23_freq, w23_freq,
                    EnumVariable.Defl_WLim_freq, wLim_freq,
                    DocumentSettings, Variables));

                // The quasi-permanent check uses w1, w2 and wc instead of a w3 term.
                items.Add(new W12cQpDeflEquationEC23(
                    EnumVariable.Defl_W12c_qp, w12c_qp,
                    EnumVariable.Defl_W1_abs, w1_abs,
                    EnumVariable.Defl_W2_abs, w2_abs,
                    wc,
                    DocumentSettings, Variables));
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_qp, spanLength, n_qp, wLim_qp,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_qp, uc_qp,
                    EnumVariable.Defl_W12c_qp, w12c_qp,
                    EnumVariable.Defl_WLim_qp, wLim_qp,
                    DocumentSettings, Variables));
                // Presents Defl_UC as taken from the three utilizations above. Its value is the
                // precomputed UcAbsZ and is not calculated here.
                items.Add(new UCMaxDeflEquationEC23(
                    EnumVariable.Defl_UC, uc,
                    EnumVariable.Defl_UC_char, uc_char,
                    EnumVariable.Defl_UC_freq, uc_freq,
                    EnumVariable.Defl_UC_qp, uc_qp,
                    DocumentSettings, Variables));
            }

            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_CheckTotal"), "paragraph-table-title"));

            // Feeds the absolute-deflection Z values. The three limit ratios and limits are placed
            // at separate positions, and their order must match the parameter list.
            AddDir(vm.HasZ, vm.KStGZ,
                vm.LimitRatioCharAbsZ, vm.SpanLengthZ, vm.WlimCharAbsZ,
                vm.W1AbsZ, vm.W2AbsZ, vm.W3CharAbsZ, vm.W3FreqAbsZ,
                vm.WcZ,
                vm.W23CharAbsZ, vm.W23FreqAbsZ, vm.W12cQpAbsZ,
                vm.UcCharAbsZ, vm.UcFreqAbsZ, vm.UcQpAbsZ, vm.UcAbsZ,
                vm.LimitRatioFreqAbsZ, vm.WlimFreqAbsZ,
                vm.LimitRatioQpAbsZ, vm.WlimQpAbsZ);

            return items.ToArray();
        }

        /// <summary>
        /// Repeats the check layout with relative values and the _rel variable keys.
        /// </summary>
        private IHtmlDocumentItem[] CheckRelativeDeflectionSection()
        {
            var vm = _deflectionResultVM;

            var items = new List<IHtmlDocumentItem>();

            void AddDir(
                bool hasDir,
                double kstG,
                double n_char, double spanLength, double wLim_char,
                double w1_rel, double w2_rel, double w3_char_rel, double w3_freq_rel,
                double wc,
                double w23_char_rel, double w23_freq_rel, double w12c_qp_rel,
                double uc_char_rel, double uc_freq_rel, double uc_qp_rel, double uc_rel,
                double n_freq, double wLim_freq,
                double n_qp, double wLim_qp)
            {
                if (!hasDir) return;
                if (Numeric.IsZero(kstG)) return;
                if (n_char <= 0) return;

                items.Add(new W23DeflEquationEC23(
                    EnumVariable.Defl_W23_char_rel, w23_char_rel,
                    EnumVariable.Defl_W2_rel, w2_rel,
                    EnumVariable.Defl_W3_char_rel, w3_char_rel,
                    DocumentSettings, Variables));
                // The limit equations keep the Defl_WLim keys used by the absolute section. Their
                // values come from the relative limit fields, such as WlimCharRelZ.
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_char, spanLength, n_char, wLim_char,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_char_rel, uc_char_rel,
                    EnumVariable.Defl_W23_char_rel, w23_char_rel,
                    EnumVariable.Defl_WLim_char, wLim_char,
                    DocumentSettings, Variables));

                items.Add(new W23DeflEquationEC23(
                    EnumVariable.Defl_W23_freq_rel, w23_freq_rel,
                    EnumVariable.Defl_W2_rel, w2_rel,
                    EnumVariable.Defl_W3_freq_rel, w3_freq_rel,
                    DocumentSettings, Variables));
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_freq, spanLength, n_freq, wLim_freq,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_freq_rel, uc_freq_rel,
                    EnumVariable.Defl_W23_freq_rel, w23_freq_rel,
                    EnumVariable.Defl_WLim_freq, wLim_freq,
                    DocumentSettings, Variables));

                // The quasi-permanent relative check combines W1RelZ, W2RelZ and the shared WcZ.
                items.Add(new W12cQpDeflEquationEC23(
                    EnumVariable.Defl_W12c_qp_rel, w12c_qp_rel,
                    EnumVariable.Defl_W1_rel, w1_rel,
                    EnumVariable.Defl_W2_rel, w2_rel,
                    wc,
                    DocumentSettings, Variables));
                items.Add(new WLimDeflEquationEC23(
                    EnumVariable.Defl_WLim_qp, spanLength, n_qp, wLim_qp,
                    DocumentSettings, Variables));
                items.Add(new UCDeflEquationEC23(
                    EnumVariable.Defl_UC_qp_rel, uc_qp_rel,
                    EnumVariable.Defl_W12c_qp_rel, w12c_qp_rel,
                    EnumVariable.Defl_WLim_qp, wLim_qp,
                    DocumentSettings, Variables));
                items.Add(new UCMaxDeflEquationEC23(
                    EnumVariable.Defl_UC_rel, uc_rel,
                    EnumVariable.Defl_UC_char_rel, uc_char_rel,
                    EnumVariable.Defl_UC_freq_rel, uc_freq_rel,
                    EnumVariable.Defl_UC_qp_rel, uc_qp_rel,
                    DocumentSettings, Variables));
            }

            items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_Deflection_CheckRelative"), "paragraph-table-title"));

            // The span length is the same SpanLengthZ used in the absolute check. Every other
            // value is its relative counterpart, in the same order.
            AddDir(vm.HasZ, vm.KStGZ,
                vm.LimitRatioCharRelZ, vm.SpanLengthZ, vm.WlimCharRelZ,
                vm.W1RelZ, vm.W2RelZ, vm.W3CharRelZ, vm.W3FreqRelZ,
                vm.WcZ,
                vm.W23CharRelZ, vm.W23FreqRelZ, vm.W12cQpRelZ,
                vm.UcCharRelZ, vm.UcFreqRelZ, vm.UcQpRelZ, vm.UcRelZ,
                vm.LimitRatioFreqRelZ, vm.WlimFreqRelZ,
                vm.LimitRatioQpRelZ, vm.WlimQpRelZ);

            return items.ToArray();
        }
    }
}
