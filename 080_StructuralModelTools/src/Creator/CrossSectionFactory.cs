/*
 * Builds structural-model cross-sections from open-model CrossSectionParameter records, with one
 * static method per shape kind. Each method follows the same path. It reads the shape's dimensions
 * from the record by literal key through ObjectsFactory.GetDoubleCSS, passing the caller's
 * OpenMessages to every lookup. It then hands those values, the material and the record's Id to
 * the matching CssFactory creator, and copies the record's Name onto the returned section. The
 * class keeps no state, so the methods can be called in any order, and the caller supplies the
 * material and the factory instance on every call.
 */
using CI.StructModel;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Message;

namespace StructuralModelTools.Creator
{
    /// <summary>
    /// Nothing here inspects which shape a record describes. The caller must pick the method whose
    /// keys the record actually carries.
    /// </summary>
    public static class CrossSectionFactory
    {
        /// <summary>
        /// Reads Width into l and Height into h, then passes them to CreateRectangle in that order,
        /// width first.
        /// </summary>
        public static ICrossSection GetRectCSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            // All dimension lookups run before the factory call, and each one receives the same
            // messages object. The literal key strings are the only link between this code and the
            // record's parameter names, so a renamed key here changes which value is read.
            var l = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var h = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);

            // The Id goes into the factory call, but Name is not a factory argument. It is
            // therefore assigned on the created object in a separate step.
            var cs = myCssFactory.CreateRectangle(l, h, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Trapezoid keys are H, Bb and Bt, passed to CreateShapeTrapezoid1 in the same order they
        /// are read.
        /// </summary>
        public static ICrossSection GetTrapezoidCSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var h = ObjectsFactory.GetDoubleCSS("H", openObj1, messages);
            var bb = ObjectsFactory.GetDoubleCSS("Bb", openObj1, messages);
            var bt = ObjectsFactory.GetDoubleCSS("Bt", openObj1, messages);

            var cs = myCssFactory.CreateShapeTrapezoid1(h, bb, bt, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Six keys are read (H, Bh, Bs, Ts, Th, Tw), and their reading order matches the argument
        /// order of CreateShapeI exactly.
        /// </summary>
        public static ICrossSection GetShapeICSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages, CssFactory myCssFactory)
        {
            var h = ObjectsFactory.GetDoubleCSS("H", openObj1, messages);
            var bh = ObjectsFactory.GetDoubleCSS("Bh", openObj1, messages);
            var bs = ObjectsFactory.GetDoubleCSS("Bs", openObj1, messages);
            var ts = ObjectsFactory.GetDoubleCSS("Ts", openObj1, messages);
            var th = ObjectsFactory.GetDoubleCSS("Th", openObj1, messages);
            var tw = ObjectsFactory.GetDoubleCSS("Tw", openObj1, messages);
            var cs = myCssFactory.CreateShapeI(h, bh, bs, ts, th, tw, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Reads the same nine keys, in the same order, as GetBeamShapeIHaunchChamferCSS, but feeds
        /// a different creator with its own argument order.
        /// </summary>
        public static ICrossSection GetShapeIBaseCSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var bbf = ObjectsFactory.GetDoubleCSS("Bbf", openObj1, messages);
            var hbf = ObjectsFactory.GetDoubleCSS("Hbf", openObj1, messages);
            var hbfh = ObjectsFactory.GetDoubleCSS("Hbfh", openObj1, messages);
            var bw = ObjectsFactory.GetDoubleCSS("Bw", openObj1, messages);
            var h = ObjectsFactory.GetDoubleCSS("H", openObj1, messages);
            var htfh = ObjectsFactory.GetDoubleCSS("Htfh", openObj1, messages);
            var htf = ObjectsFactory.GetDoubleCSS("Htf", openObj1, messages);
            var btf = ObjectsFactory.GetDoubleCSS("Btf", openObj1, messages);
            var bwh = ObjectsFactory.GetDoubleCSS("Bwh", openObj1, messages);
            // The argument order differs from the reading order: Btf, Bbf, H, Htf, Hbf, Bw, Htfh,
            // Hbfh. Changing a key or a position here silently shifts which dimension lands where.
            var cs = myCssFactory.CreateShapeIBase(btf, bbf, h, htf, hbf, bw, htfh, hbfh, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Uses the same nine keys as GetShapeIBaseCSS.
        /// </summary>
        public static ICrossSection GetBeamShapeIHaunchChamferCSS(IMaterial material, CrossSectionParameter openObj1,
            OpenMessages messages, CssFactory myCssFactory)
        {
            var bbf = ObjectsFactory.GetDoubleCSS("Bbf", openObj1, messages);
            var hbf = ObjectsFactory.GetDoubleCSS("Hbf", openObj1, messages);
            var hbfh = ObjectsFactory.GetDoubleCSS("Hbfh", openObj1, messages);
            var bw = ObjectsFactory.GetDoubleCSS("Bw", openObj1, messages);
            var h = ObjectsFactory.GetDoubleCSS("H", openObj1, messages);
            var htfh = ObjectsFactory.GetDoubleCSS("Htfh", openObj1, messages);
            var htf = ObjectsFactory.GetDoubleCSS("Htf", openObj1, messages);
            var btf = ObjectsFactory.GetDoubleCSS("Btf", openObj1, messages);
            var bwh = ObjectsFactory.GetDoubleCSS("Bwh", openObj1, messages);

            // All nine values reach CreateBeamShapeIHaunchChamfer in exactly their reading order,
            // from Bbf through Bwh.
            var cs = myCssFactory.CreateBeamShapeIHaunchChamfer(bbf, hbf, hbfh, bw, h, htfh, htf, btf, bwh, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// The T-shape family shares four keys: Height, Width, TopFlangeWidth and WallWidth. Each
        /// variant then adds its own haunch keys.
        /// </summary>
        public static ICrossSection GetShapeTCSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages, CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);

            // Values are read as height then width, but passed as width, height, wallWidth,
            // tfWidth. The factory call, not the reading order, fixes each position.
            var cs = myCssFactory.CreateShapeT(width, height, wallWidth, tfWidth, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Same four base values as GetShapeTCSS in the same argument order, with the
        /// TopFlangeHaunch value appended after tfWidth.
        /// </summary>
        public static ICrossSection GetShapeT1CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages, CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var tfHaunch = ObjectsFactory.GetDoubleCSS("TopFlangeHaunch", openObj1, messages);

            var cs = myCssFactory.CreateShapeT1(width, height, wallWidth, tfWidth, tfHaunch, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Same keys and the same argument order as GetShapeTCSS, but the values are sent to
        /// CreateShapeTrev.
        /// </summary>
        public static ICrossSection GetShapeTrevCSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);

            var cs = myCssFactory.CreateShapeTrev(width, height, wallWidth, tfWidth, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }


        /// <summary>
        /// Reads TopFlangeHaunch2 and WallHaunch2 rather than the unsuffixed haunch keys.
        /// </summary>
        public static ICrossSection GetTchamfer1CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var tfH = ObjectsFactory.GetDoubleCSS("TopFlangeHaunch2", openObj1, messages);
            var wH = ObjectsFactory.GetDoubleCSS("WallHaunch2", openObj1, messages);


            // Here tfWidth is passed before wallWidth, the reverse of GetShapeTCSS. Each creator's
            // positions must be matched individually, not copied from a sibling method.
            var cs = myCssFactory.CreateShapeTChamfer1(width, height, tfWidth, wallWidth, tfH, wH, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Reads three haunch values: TopFlangeHaunch2, WallHaunch1 and WallHaunch2.
        /// </summary>
        public static ICrossSection GetTchamfer2CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var tfH = ObjectsFactory.GetDoubleCSS("TopFlangeHaunch2", openObj1, messages);
            var wH1 = ObjectsFactory.GetDoubleCSS("WallHaunch1", openObj1, messages);
            var wH2 = ObjectsFactory.GetDoubleCSS("WallHaunch2", openObj1, messages);


            // The order is width, height, tfWidth, wallWidth, then the top-flange haunch, followed
            // by the two wall haunches in the order 1 then 2.
            var cs = myCssFactory.CreateShapeTChamfer2(width, height, tfWidth, wallWidth, tfH, wH1, wH2, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Uses the unsuffixed WallHaunch key, unlike GetTchamfer1CSS, which reads WallHaunch2.
        /// </summary>
        public static ICrossSection GetShapeT2CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var wH = ObjectsFactory.GetDoubleCSS("WallHaunch", openObj1, messages);

            // Follows GetShapeTCSS's order (wallWidth before tfWidth), with the wall haunch last.
            var cs = myCssFactory.CreateShapeT2(width, height, wallWidth, tfWidth, wH, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Reads the same extra TopFlangeHaunch key as GetShapeT1CSS.
        /// </summary>
        public static ICrossSection GetShapeTrev1CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var tfH = ObjectsFactory.GetDoubleCSS("TopFlangeHaunch", openObj1, messages);

            // Unlike GetShapeT1CSS, tfWidth comes before wallWidth here. Identical keys therefore
            // do not imply identical argument positions.
            var cs = myCssFactory.CreateShapeTrev1(width, height, tfWidth, wallWidth, tfH, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }

        /// <summary>
        /// Reads the same extra WallHaunch key as GetShapeT2CSS.
        /// </summary>
        public static ICrossSection GetShapeTrev2CSS(IMaterial material, CrossSectionParameter openObj1, OpenMessages messages,
            CssFactory myCssFactory)
        {
            var height = ObjectsFactory.GetDoubleCSS("Height", openObj1, messages);
            var width = ObjectsFactory.GetDoubleCSS("Width", openObj1, messages);
            var tfWidth = ObjectsFactory.GetDoubleCSS("TopFlangeWidth", openObj1, messages);
            var wallWidth = ObjectsFactory.GetDoubleCSS("WallWidth", openObj1, messages);
            var wH = ObjectsFactory.GetDoubleCSS("WallHaunch", openObj1, messages);

            // tfWidth precedes wallWidth here, the opposite of GetShapeT2CSS. The wall haunch
            // still goes last, just before the material and Id.
            var cs = myCssFactory.CreateShapeTrev2(width, height, tfWidth, wallWidth, wH, material, openObj1.Id);
            cs.Name = openObj1.Name;
            return cs;
        }
    }
}
