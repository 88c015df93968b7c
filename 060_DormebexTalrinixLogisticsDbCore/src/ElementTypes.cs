namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Shared catalogue of fixed Guid identifiers for element kinds, grouped into nested structs.
    /// All identifiers are mutable public static Guid fields, not constants. The Is… lookups below
    /// find their members by reflection, so moving a field between nested structs, or adding one,
    /// changes what those lookups return.
    /// </summary>
    public struct ElementTypes
    {
        #region Interface functions
        /// <summary>
        /// Filled on the first call to IsBarReinforcement and reused afterwards. It holds the Guid
        /// fields of Elementbound.Reinforcements followed by those of Elementbound.Girders: 38 + 7
        /// = 45 entries.
        /// </summary>
        private static List<Guid> Elementbound_BarReinforcement_Types = null;
        /// <summary>
        /// Filled on the first call to IsMeshReinforcement. It holds the six Elementbound.Meshes
        /// fields plus Mesh_cage, SecondaryFreeBentMesh and BentMesh from Elementbound: 9 entries.
        /// </summary>
        private static List<Guid> Elementbound_MeshReinforcement_Types = null;
        /// <summary>
        /// Filled on the first call to IsFixture. It holds the 11 FixtureGroup fields followed by
        /// the 5 Fillings fields: 16 entries.
        /// </summary>
        private static List<Guid> Elementbound_Fixture_Types = null;
        /// <summary>
        /// Filled on the first call to IsArchitectObject. It holds all 76 Guid fields of
        /// Architecture. Some of these share a value, so the list holds repeated values, which
        /// Contains does not care about.
        /// </summary>
        private static List<Guid> Elementbound_ArchitectObject_Types = null;
        /// <summary>
        /// Filled on the first call to IsNonElementBoundMesh. It holds the six
        /// nonElementbound.Meshes fields. The nonElementbound single mesh kinds (Mesh_cage,
        /// BentMesh, AWMMesh and others) are not in it.
        /// </summary>
        private static List<Guid> nonElementBound_Mesh_Types = null;

        /// <summary>
        /// Determines whether the given element is a <b>bar</b> <see cref="Elementbound.Reinforcements">reinforcement</see>.
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsBarReinforcement(Guid elementType)
        {
            // Builds the set only once. After that it is reused as it is, so a later assignment to
            // any of the static Guid fields is not seen by this check.
            if (Elementbound_BarReinforcement_Types == null) {
                // Reading a static field by reflection ignores the object argument. This instance
                // only fills that argument.
                var instance = new ElementTypes.Elementbound.Reinforcements();
                Type type = typeof(ElementTypes.Elementbound.Reinforcements);
                // GetFields() with no flags returns public instance and public static fields. It
                // does not return the fields of nested structs, so only the members declared
                // directly in Reinforcements are read.
                FieldInfo[] fields = type.GetFields();
                // The capacity is sized for the Reinforcements fields alone. Adding the girders
                // afterwards simply grows the list.
                Elementbound_BarReinforcement_Types = new List<Guid>(fields.Count());

                foreach (var field in fields) {
                    // Only public static Guid fields count. A field of another type added to the
                    // struct is skipped rather than failing the cast below.
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        // Reinforcements.Reinforcement has the same value as
                        // ElementTypes.FreeReinforcement, so FreeReinforcement also tests as bar
                        // reinforcement.
                        Elementbound_BarReinforcement_Types.Add((Guid)field.GetValue(instance));
                    }
                }
                // Girders count as bar reinforcement. They are appended to the same list after the
                // bar types.
                var instanceG = new ElementTypes.Elementbound.Girders();
                type = typeof(ElementTypes.Elementbound.Girders);
                fields = type.GetFields();
                // Same filter as above, applied to the public static Guid fields of Girders.
                foreach (var field in fields) {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        Elementbound_BarReinforcement_Types.Add((Guid)field.GetValue(instanceG));
                    }
                }
            }

            // This is a linear search over the 45 entries. Elementbound kinds outside the two
            // structs, such as Stirrup, StirrupCage and StirrupLongReinforcement, return false. So
            // do all nonElementbound bar and girder kinds, including those whose names match.
            return Elementbound_BarReinforcement_Types.Contains(elementType);
        }

        /// <summary>
        /// Determines whether the given element is an ArchitectObject.
        /// ArchitectObjects are all element types of <see cref="Architecture">Architecture</see>, e.g. Wall, HyperArch, Column, Slab, Body, Beam, Foundation or Room
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsArchitectObject(Guid elementType)
        {
            // Built once on the first call and reused. Later changes to the Architecture fields
            // are not picked up.
            if (Elementbound_ArchitectObject_Types == null)
            {
                // Only fills the ignored object argument when the static fields are read.
                var instance = new ElementTypes.Architecture();
                Type type = typeof(ElementTypes.Architecture);
                FieldInfo[] fields = type.GetFields();
                // GetFields() returns only the fields declared directly in Architecture. This
                // includes the opening, stair, wooden, roof, macro and 3D kinds, not just the main
                // building parts listed in the summary.
                Elementbound_ArchitectObject_Types = new List<Guid>(fields.Count());

                foreach (var field in fields)
                {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid))
                    {
                        Elementbound_ArchitectObject_Types.Add((Guid)field.GetValue(instance));
                    }
                }
            }

            // Guid parsing ignores letter case. Walls.ArchWall is written in different case from
            // Architecture.Wall but has the same value, so it returns true here.
            return Elementbound_ArchitectObject_Types.Contains(elementType);
        }

        /// <summary>
        /// Determines whether the given element is a <b>mesh</b> <see cref="Elementbound.Reinforcements">reinforcement</see>.
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsMeshReinforcement(Guid elementType)
        {
            // Built once on the first call. Later changes to the mesh fields are not seen.
            if (Elementbound_MeshReinforcement_Types == null) {
                var instance = new ElementTypes.Elementbound.Meshes();
                Type type = typeof(ElementTypes.Elementbound.Meshes);
                FieldInfo[] fields = type.GetFields();
                // Sized for the Meshes fields. The three extra single kinds added below grow the
                // list to 9 entries.
                Elementbound_MeshReinforcement_Types = new List<Guid>(fields.Count());

                foreach (var field in fields) {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        Elementbound_MeshReinforcement_Types.Add((Guid)field.GetValue(instance));
                    }
                }
                // These three Elementbound single kinds are added by hand because they are
                // declared outside Meshes, and reflection over Meshes would not find them.
                // Elementbound.AWMMesh is not added, so it returns false here.
                Elementbound_MeshReinforcement_Types.Add(ElementTypes.Elementbound.Mesh_cage);
                Elementbound_MeshReinforcement_Types.Add(ElementTypes.Elementbound.SecondaryFreeBentMesh);
                Elementbound_MeshReinforcement_Types.Add(ElementTypes.Elementbound.BentMesh);
                
            }

            // Only elementbound kinds match. The nonElementbound meshes with the same names have
            // different values and are answered by IsNonElementBoundMesh instead.
            return Elementbound_MeshReinforcement_Types.Contains(elementType);
        }

        /// <summary>
        /// Determines whether the given element is a <b>bar and/or mesh</b> <see cref="Elementbound.Reinforcements">reinforcement</see>.
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsReinforcement(Guid elementType)
        {
            // Bar is tested first. The first call of each check builds its own set, so this call
            // may fill both the bar list and the mesh list.
            return IsBarReinforcement(elementType) || IsMeshReinforcement(elementType);
        }

        /// <summary>
        /// Determines whether the given element is a <b>fixture</b> <see cref="Elementbound.Fillings">filling</see>.
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsFixture(Guid elementType)
        {
            // Built once on the first call. Later changes to the fixture or filling fields are not
            // seen.
            if (Elementbound_Fixture_Types == null) {
                var instance = new ElementTypes.Elementbound.FixtureGroup();
                Type type = typeof(ElementTypes.Elementbound.FixtureGroup);
                FieldInfo[] fields = type.GetFields();
                // Sized for the 11 FixtureGroup fields. The five Fillings added below grow the
                // list to 16 entries.
                Elementbound_Fixture_Types = new List<Guid>(fields.Count());

                foreach (var field in fields) {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        Elementbound_Fixture_Types.Add((Guid)field.GetValue(instance));
                    }
                }

                // Fillings count as fixtures too. They are appended after the FixtureGroup values.
                var instanceF = new ElementTypes.Elementbound.Fillings();
                type = typeof(ElementTypes.Elementbound.Fillings);
                fields = type.GetFields();
                foreach (var field in fields) {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        Elementbound_Fixture_Types.Add((Guid)field.GetValue(instanceF));
                    }
                }
            }

            // Elementbound.Fixtures is declared outside both structs, so it returns false here.
            return Elementbound_Fixture_Types.Contains(elementType);
        }

        /// <summary>
        /// Determines whether the given element is a <see cref="nonElementbound.Meshes">non-elementbound mesh</see>.
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool IsNonElementBoundMesh(Guid elementType)
        {
            // Built once on the first call. Later changes to the fields are not seen.
            if (nonElementBound_Mesh_Types == null) {
                var instance = new ElementTypes.nonElementbound.Meshes();
                Type type = typeof(ElementTypes.nonElementbound.Meshes);
                FieldInfo[] fields = type.GetFields();
                nonElementBound_Mesh_Types = new List<Guid>(fields.Count());

                foreach (var field in fields) {
                    if (field.IsPublic && field.IsStatic && field.MemberType == MemberTypes.Field && field.FieldType == typeof(Guid)) {
                        nonElementBound_Mesh_Types.Add((Guid)field.GetValue(instance));
                    }
                }
            }

            // Only the six values from nonElementbound.Meshes match. The elementbound meshes and
            // the nonElementbound single mesh kinds return false.
            return nonElementBound_Mesh_Types.Contains(elementType);
        }

        /// <summary>
        /// A bounding box is exactly the MinMaxBody kind. It needs no lookup list.
        /// </summary>
        public static bool IsBoundingBox(Guid elementType)
        {
            // This is a plain Guid equality check, so any other value, including Guid.Empty,
            // returns false.
            return elementType == Elementbound.MinMaxBody;
        }
        #endregion

        /// <summary>
        /// Element type for root tree node
        /// 8d27ae6d-3c9a-4201-8a4d-bf0225861788
        /// </summary>
        public static Guid Project = new Guid("8d27ae6d-3c9a-4201-8a4d-bf0225861788");

        /// <summary>
        /// Element type for division rule node
        /// e003e080-f21b-4f8a-8c4c-4c9c5026cf50
        /// </summary>
        public static Guid TopologyDivision = new Guid("E003E080-F21B-4F8A-8C4C-4C9C5026CF50");

        /// <summary>
        /// Element type for teilbild node
        /// d72696e0-6f5e-4883-a54d-f36ccb3b5f3b
        /// </summary>
        public static Guid Teilbild = new Guid("d72696e0-6f5e-4883-a54d-f36ccb3b5f3b");

        /// <summary>
        /// Element type for topology generating rule
        /// 699c3feb-d9fa-4c3a-a91a-e1615a843d76
        /// </summary>
        public static Guid Topology = new Guid("699c3feb-d9fa-4c3a-a91a-e1615a843d76");

        /// <summary>
        /// Element type for: concrete precast unit, precast steel element, steel part, wooden precast unit
        /// 6f4cb0b9-f641-46de-9b2d-4ddb0250c9ad
        /// </summary>
        public static Guid PrecastPart = new Guid("6F4CB0B9-F641-46de-9B2D-4DDB0250C9AD");

        /// <summary>
        /// Element type for Architecture Elements
        /// 34C606D8-77AA-4c1c-A19D-CF9CF222E6C5
        /// </summary>
        public static Guid ParentForAllArchElement = new Guid("34C606D8-77AA-4c1c-A19D-CF9CF222E6C5");

        /// <summary>
        /// Element type for Architecture Elements
        /// 34c606d8-77aa-4c1c-a19d-cf9cf222e6c5
        /// </summary>
        public static Guid ArchitecturalElements = new Guid("34c606d8-77aa-4c1c-a19d-cf9cf222e6c5");

        /// <summary>
        /// Element type for free reinforcement
        /// 8e2757b2-bd04-4371-ae23-0c2d14a12b77
        /// </summary>
        public static Guid FreeReinforcement = new Guid("8E2757B2-BD04-4371-AE23-0C2D14A12B77");

        /// <summary>
        /// Element type for precast elementation. It is not part of any of the lookup sets above.
        /// </summary>
        public static Guid PrecastElementation = new Guid("DAFD9A33-F928-4610-B29E-028ACA7356E0");

        #region Architecture Subtypes
        /// <summary>
        /// Architecture type
        /// </summary>
        public struct Architecture
        {
            /// <summary>
            /// Element type for arch walls
            /// 10074EEF-9418-4d64-9C6D-23932835A7F1
            /// </summary>
            public static Guid Wall = new Guid("10074EEF-9418-4d64-9C6D-23932835A7F1");

            /// <summary>
            /// Element type for arch HyperArch
            /// FF38B169-EF41-457a-8C3B-674348CAA910
            /// </summary>
            public static Guid HyperArch = new Guid("FF38B169-EF41-457a-8C3B-674348CAA910");

            /// <summary>
            /// Element type for arch columns
            /// 2E308AFE-D078-4c20-B53C-76B2DA66D848
            /// </summary>
            public static Guid Column = new Guid("2E308AFE-D078-4c20-B53C-76B2DA66D848");

            /// <summary>
            /// Element type for arch slabs
            /// 587DF3EB-06C0-43cc-AEF8-5839641027EC
            /// </summary>
            public static Guid Slab = new Guid("587DF3EB-06C0-43cc-AEF8-5839641027EC");

            /// <summary>
            /// Element type for Architect Body
            /// Roof ... roof Architect Body
            /// F7FB87F9-15E8-48c6-83DD-DBB4785512C0
            /// </summary>
            public static Guid Body = new Guid("F7FB87F9-15E8-48c6-83DD-DBB4785512C0");
            
            /// <summary>
            /// Element type for GO Beams
            /// 5864B4D0-D63B-4561-92A6-54E29A031283
            /// </summary>
            public static Guid Beam = new Guid("5864B4D0-D63B-4561-92A6-54E29A031283");

            /// <summary>
            /// Element type for GO Footings
            /// 3A508CF2-BB2F-4cc5-9B8C-FBC1A5848BBA
            /// </summary>
            public static Guid Foundation = new Guid("3A508CF2-BB2F-4cc5-9B8C-FBC1A5848BBA");

            /// <summary>
            /// Element type for GO Rooms
            /// 885FB391-013B-4baa-B35B-1B50F6B7D31B
            /// </summary>
            public static Guid Room = new Guid("885FB391-013B-4baa-B35B-1B50F6B7D31B");

            /// <summary>
            /// Holds the same value as Beam above, and ArchFoundation holds the same value as
            /// Foundation. Both names therefore identify one kind, and the architect-object list
            /// contains each of these values twice.
            /// </summary>
            public static Guid ArchBeam = new Guid("5864B4D0-D63B-4561-92A6-54E29A031283");
            public static Guid ArchFoundation = new Guid("3A508CF2-BB2F-4cc5-9B8C-FBC1A5848BBA");
            /// <summary>
            /// From here on, all of these fields are also members of the architect-object set,
            /// because reflection reads every Guid field of this struct.
            /// </summary>
            public static Guid ArchUpstands = new Guid("EA21123E-D88C-4d4c-9F95-6421730ECABB");
            public static Guid ArchChimney = new Guid("E504F24C-E643-452b-B901-6A18883DC7E9");
            public static Guid ArchLintel = new Guid("A674ECFF-4027-42f0-92DB-4C29F1A09B18");
            public static Guid ArchRoller = new Guid("8EF62745-789F-4491-9CEA-6A1485EF1AB5");
            public static Guid ArchPier = new Guid("2B490776-773B-4bb7-876F-52CD2F537A11");

            /// <summary>
            /// Level kinds for walls, slabs and upstands, plus the level itself.
            /// </summary>
            public static Guid ArchLevelWall = new Guid("CBE76618-9AC5-4600-AFA2-CFAD331BE043");
            public static Guid ArchLevelSlab = new Guid("A7888BAD-D166-4e0c-9683-3485ECB41BAA");
            public static Guid ArchLevelUpstands = new Guid("D68A4F42-E847-462d-8A33-D93E987EBDF5");
            public static Guid ArchLevel = new Guid("059E7202-97F4-48ec-A2D0-190F0E521E2C");

            /// <summary>
            /// Opening and recess kinds. Being declared here makes each of them test as an
            /// architect object.
            /// </summary>
            public static Guid ArchDoorOpening = new Guid("9EAF09C4-1F56-43ee-B008-5291EC50E7E1");
            public static Guid ArchWindowOpening = new Guid("427A7F74-A32B-46f9-A352-F08A5AA947B5");
            public static Guid ArchNicheOpening = new Guid("438FE5D7-2792-4130-A552-4849BE1A660D");
            public static Guid ArchOpening = new Guid("460D2D6D-B1E3-4be6-8E05-19086FB3F848");
            public static Guid ArchGapOpening = new Guid("DC62DAF5-8F1B-4702-AB33-874DB08CBFAB");
            public static Guid ArchPolyOpening = new Guid("13D31307-A18C-4a14-AE64-462F785159C3");
            public static Guid ArchBodyOpening = new Guid("2C899979-AFD1-490e-969A-61D7F27DDAF2");
            public static Guid ArchSlabOpening = new Guid("1283D8F3-7DC4-46a2-B482-3A29A3D23914");
            public static Guid ArchSlabRecess = new Guid("C6AB1D6D-8766-4905-BC7D-4CDE866985C2");

            /// <summary>
            /// Stair kinds and their components. Each of them tests as an architect object.
            /// </summary>
            public static Guid ArchStairs = new Guid("287447C2-538B-4b54-A22C-E3B961A20E01");
            public static Guid ArchStairComp_Tread = new Guid("DA2FAA7A-D25D-4ad2-8388-1266B0FCC88B");
            public static Guid ArchStairComp_RearTread = new Guid("80A98813-74C5-42aa-8F3C-0A11D1A1AE5E");
            public static Guid ArchStairComp_Riser = new Guid("8EE3F093-322B-416f-84D8-01422E52BAB3");
            public static Guid ArchStairComp_InnerCarriage = new Guid("EF8B0EEB-40AB-4b3f-B398-16C0D01E3128");
            public static Guid ArchStairComp_CenterCarriage = new Guid("9029272D-5F6F-422e-9A6A-31F3175AE68E");
            public static Guid ArchStairComp_OuterCarriage = new Guid("121A8FF1-7406-498c-8B8D-243E6168F2B8");
            public static Guid ArchStairComp_InnerStringer = new Guid("92C81EC8-3E54-42fa-8053-80510BA4BCC6");
            public static Guid ArchStairComp_CenetrStringer = new Guid("CFD4682E-8BC6-473e-86B6-47D6855F83B1");
            public static Guid ArchStairComp_OuterStringer = new Guid("24E8F251-4B28-42fe-AA42-FE5AAA715534");
            public static Guid ArchStairComp_InnerHandrail = new Guid("DD9184BC-90C8-4ae5-862E-1BB8AA580CAF");
            public static Guid ArchStairComp_CenterHandrail = new Guid("0110A415-202A-4249-B3D5-E5ECFC024851");
            public static Guid ArchStairComp_OuterHandrail = new Guid("9E266FE4-E8D8-44b2-9EC1-5469D03F8854");
            public static Guid ArchStairComp_InnerFreeComp = new Guid("6FE9CA75-B85D-476b-8B09-3769B9B9ED26");
            public static Guid ArchStairComp_CenterFreeComp = new Guid("A6AECBD9-6D0B-4da7-9B78-90AAB6116DA1");
            public static Guid ArchStairComp_OuterFreeComp = new Guid("275DF061-276F-45f0-A31E-50393C0B2FC3");
            public static Guid ArchStairComp_TestingComp = new Guid("6E2BC685-B51A-4440-8223-C48A6DC9E6D4");

            /// <summary>
            /// Wooden placement kinds. Each has a matching _AppFlag identifier declared below.
            /// </summary>
            public static Guid ArchWoodenPlacement = new Guid("FECDF582-D253-42a7-9151-0F037BAA9268");
            public static Guid ArchWooden_Rafters = new Guid("16B27515-CA91-4135-92D7-207D5DB4DBC6");
            public static Guid ArchWooden_Headers = new Guid("3A9ACC22-48AE-4cc9-9912-FC52A3B56957");
            public static Guid ArchWooden_Hip_Valley = new Guid("4F7AE53F-8793-40e0-8CF8-B1716BCE4970");
            public static Guid ArchWooden_Roof_Beams = new Guid("5D9B53B1-2790-48b1-BF41-B372B3E9D0C2");
            public static Guid ArchWooden_Supporting_Purlins = new Guid("5A197254-21AC-4bba-AFC8-3017CBC8272C");
            public static Guid ArchWooden_Collar_Beams = new Guid("20228163-0570-4319-A12A-5767DBBF4EA9");
            public static Guid ArchWooden_Collar_Ties = new Guid("17DB7091-C64D-4f64-ADEF-9C0E90C37DB6");
            public static Guid ArchWooden_Posts = new Guid("A90F3E22-8311-4d3a-ADEF-F7517F2BA589");
            public static Guid ArchWooden_Beams = new Guid("0ABD1AEF-EE55-4b02-A274-D8D0D6CEFEC2");
            public static Guid ArchWooden_Hip_Valley_Rafter = new Guid("54E0B0C7-5D9E-45e8-904C-38FF99C85BD7");
            public static Guid ArchWooden_GenElement = new Guid("BB74032F-3C76-4122-9CCE-E8D6943D00E4");

            /// <summary>
            /// These app-flag identifiers are Guid fields of this struct too, so IsArchitectObject
            /// returns true for them as well.
            /// </summary>
            public static Guid ArchWooden_Rafters_AppFlag = new Guid("927A24ED-F400-466a-AED1-AD60F8AC79C9");
            public static Guid ArchWooden_Headers_AppFlag = new Guid("A6AA86E6-BA70-42c7-AB6C-340ED5BF9D19");
            public static Guid ArchWooden_Hip_Valley_AppFlag = new Guid("B2C5F442-CF18-4de0-8DD6-D98604007D2F");
            public static Guid ArchWooden_Roof_Beams_AppFlag = new Guid("3173C8B6-7878-4007-A713-AC7CEF1ED539");
            public static Guid ArchWooden_Supporting_Purlins_AppFlag = new Guid("2ECF580B-AD08-45ed-A0B2-4B04BD294535");
            public static Guid ArchWooden_Collar_Beams_AppFlag = new Guid("0AE1F6DA-B453-47d6-A406-E2FFA477118A");
            public static Guid ArchWooden_Collar_Ties_AppFlag = new Guid("5D20C3C7-5089-47d3-BCBA-B519B8D579CA");
            public static Guid ArchWooden_Posts_AppFlag = new Guid("E5CB5ADE-CFB9-4b06-BB78-0AB1FE0233FF");
            public static Guid ArchWooden_Beams_AppFlag = new Guid("4FB5D11A-E3E6-44b7-B707-4BB22B63A29A");
            public static Guid ArchWooden_Hip_Valley_Rafter_AppFlag = new Guid("F565D096-A4FA-4549-88F9-1AC3376D7439");
            public static Guid ArchWooden_GenElement_AppFlag = new Guid("06506433-9E10-4b63-A188-2C2715CF09E9");

            /// <summary>
            /// Roof kind and its coverings and layer.
            /// </summary>
            public static Guid ArchRoof = new Guid("6CB7C4F3-FE1A-473a-A4A7-31ACDAFF1926");
            public static Guid ArchRoof_RoofCoverings = new Guid("B4FCF310-9007-4dfb-A7C6-0B1241E03F6D");
            public static Guid ArchRoof_Layer = new Guid("2BB842FD-D6B6-4b40-9710-F85BEBF30849");

            /// <summary>
            /// Macro group, macro and its app flag.
            /// </summary>
            public static Guid ArchMakroGroup = new Guid("E2EDB133-80EA-4cbb-AEF3-D60B32932938");
            public static Guid ArchMakro = new Guid("DF35F69C-91C0-4e66-AB3B-C0C56A9F5A8F");
            public static Guid ArchMakro_AppFlag = new Guid("0DF98C96-BDC7-4a9a-A8EA-4C573CE06B26");

            /// <summary>
            /// 3D object kinds. These are the last fields read into the architect-object set.
            /// </summary>
            public static Guid Arch3DObject = new Guid("5A8A8670-CB9F-4f04-A467-04A9E416A6D0");
            public static Guid Arch3DChildObject = new Guid("91022317-7ECC-4CF1-A2E0-E54A858C15B6");
        }
        #endregion

        #region Slab
        /// <summary>
        /// Slabs type
        /// </summary>
        public struct Slabs
        {
            /// <summary>
            /// Slab placement
            /// 3ec9bd69-c84c-4a9d-b4d7-214e877d2a6f
            /// </summary>
            public static Guid SlabPlacement = new Guid("3ec9bd69-c84c-4a9d-b4d7-214e877d2a6f");

            /// <summary>
            /// Slab recess. Its value differs from Architecture.ArchSlabRecess, and it belongs to
            /// no lookup set.
            /// </summary>
            public static Guid SlabRecess = new Guid("274E1CA8-64C9-45A1-8123-75A233DDA1AF");
            
            /// <summary>
            /// Slab
            /// ed7faa0a-63e1-448f-9db7-5972c4df81bd
            /// </summary>
            public static Guid Slab = new Guid("ed7faa0a-63e1-448f-9db7-5972c4df81bd");

            /// <summary>
            /// Element type for half floor
            /// 46262095-b3d9-45c3-98f9-396006b8323d
            /// </summary>
            public static Guid HalfFloor = new Guid("46262095-b3d9-45c3-98f9-396006b8323d");

            /// <summary>
            /// Element type for hollow floor
            /// 008b29cd-9345-4568-a488-bfd1b6479951
            /// </summary>
            public static Guid HollowFloor = new Guid("008b29cd-9345-4568-a488-bfd1b6479951");

            /// <summary>
            /// Element type for hollow floor of pre-stressed concrete
            /// d1a39699-c377-4291-88f2-e5958c4af76a
            /// </summary>
            public static Guid HollowFloorOfPrestrConcr = new Guid("d1a39699-c377-4291-88f2-e5958c4af76a");

            /// <summary>
            /// Element type for solid floor
            /// e5604469-9fd5-497e-bd88-42a8ebcac18f
            /// </summary>
            public static Guid SolidFloor = new Guid("e5604469-9fd5-497e-bd88-42a8ebcac18f");

            /// <summary>
            /// Element type for aerated concrete slab
            /// badf2abb-5399-4789-a1b5-8bb3ecd089c1
            /// </summary>
            public static Guid AeratedConcrSlab = new Guid("badf2abb-5399-4789-a1b5-8bb3ecd089c1");

            /// <summary>
            /// Element type for brick floor
            /// 61b81ab7-6037-4972-8fff-f9dd446112af
            /// </summary>
            public static Guid BrickFloor = new Guid("61b81ab7-6037-4972-8fff-f9dd446112af");

            /// <summary>
            /// Element type for ribbed slab
            /// a6af3d1d-46ee-477b-b6ed-da8f86642159
            /// </summary>
            public static Guid RibbedSlab = new Guid("a6af3d1d-46ee-477b-b6ed-da8f86642159");

            /// <summary>
            /// Element type for steel profile slab
            /// 65acc02c-b07f-46e0-8355-8af0f1462648
            /// </summary>
            public static Guid SteelProfileSlab = new Guid("65acc02c-b07f-46e0-8355-8af0f1462648");

            /// <summary>
            /// Element type for aerated concrete element
            /// Also called: Slab made of aerated concrete precast blocks
            /// c1f9d728-0be1-49ae-a2cd-617d38972ca2
            /// </summary>
            public static Guid AeratedConcrElement = new Guid("c1f9d728-0be1-49ae-a2cd-617d38972ca2");

            /// <summary>
            /// Element type for bubble floor
            /// 94381d5c-4874-41d7-9298-6de582f736b3
            /// </summary>
            public static Guid BubbleFloor = new Guid("94381d5c-4874-41d7-9298-6de582f736b3");

            /// <summary>
            /// Element type for brick floor with steel reinforcement
            /// 6e92fb37-e343-47db-a992-ad425ad9b1f5
            /// </summary>
            public static Guid BrickSolidFloor = new Guid("6e92fb37-e343-47db-a992-ad425ad9b1f5");

            /// <summary>
            /// Element type for suspended brick floor
            /// 026dd367-feb1-4a96-b62b-56acec8484b0
            /// </summary>
            public static Guid SuspendedBrickFloor = new Guid("026dd367-feb1-4a96-b62b-56acec8484b0");

            /// <summary>
            /// Element type for cobiax solid floor
            /// 9b0ccfb0-913a-4ad0-bdca-bd4d118e42cc
            /// </summary>
            public static Guid CobiaxSolidFloor = new Guid("9b0ccfb0-913a-4ad0-bdca-bd4d118e42cc");

            /// <summary>
            /// Element type for wooden floor
            /// 63249ec0-4b64-4720-804c-81d55903b9ca
            /// </summary>
            public static Guid WoodenFloor = new Guid("63249ec0-4b64-4720-804c-81d55903b9ca");
        }
        #endregion

        #region Wall
        /// <summary>
        /// Walls type
        /// </summary>
        public struct Walls
        {
            /// <summary>
            /// Element type for ArchitectBound wooden magazine
            /// 0e57ff83-59ba-4533-a2de-d1986524b903
            /// </summary>
            public static Guid ArchWdEltVerw = new Guid("0e57ff83-59ba-4533-a2de-d1986524b903");

            /// <summary>
            /// Element type for wall
            /// f8e1d9e3-82c0-4f14-8337-7fe568117616
            /// </summary>
            public static Guid Wall = new Guid("f8e1d9e3-82c0-4f14-8337-7fe568117616");

            /// <summary>
            /// Element type for double leaf wall
            /// <b>Subtype of <see cref="T:TEnsLib.SIN_WALLTYPES.Solid_Wall">Solid walls</see></b>
            /// 78e21c31-a8cd-4828-ba3c-225aa0a5e764
            /// </summary>
            public static Guid DoubleWall = new Guid("78e21c31-a8cd-4828-ba3c-225aa0a5e764");

            /// <summary>
            /// Element type for double leaf wall for precastelementation
            /// 163C4C54-6BC8-422E-B58E-673C29BD414E
            /// </summary>
            public static Guid DoubleWall2 = new Guid("163C4C54-6BC8-422E-B58E-673C29BD414E");

            /// <summary>
            /// Element type for solid wall
            /// <b>Also called single layered wall</b>
            /// <b>Subtype of wall</b>
            /// a11c0dcd-38ed-44ac-8d87-b87953465286
            /// </summary>
            public static Guid SolidWall = new Guid("a11c0dcd-38ed-44ac-8d87-b87953465286");

            /// <summary>
            /// Element type for solid wall for Precastelementation
            /// 12C9D4CB-300D-4D2F-92FE-B303CB2C778A
            /// </summary>
            public static Guid SolidWall2 = new Guid("12C9D4CB-300D-4D2F-92FE-B303CB2C778A");

            /// <summary>
            /// Element type for brick wall
            /// 9a8f81af-414f-4de5-a4eb-5d63e93ebc85
            /// </summary>
            public static Guid BrickWall = new Guid("9a8f81af-414f-4de5-a4eb-5d63e93ebc85");

            /// <summary>
            /// Element type for aerated concrete wall
            /// 55f303e2-65d6-4eef-996e-e728520b8735
            /// </summary>
            public static Guid AeratedConcrWall = new Guid("55f303e2-65d6-4eef-996e-e728520b8735");

            /// <summary>
            /// Element type for steel profile wall
            /// 5c711e53-8fc1-4d0a-8edb-1af51849020a
            /// </summary>
            public static Guid SteelProfileWall = new Guid("5c711e53-8fc1-4d0a-8edb-1af51849020a");

            /// <summary>
            /// Element type for common part of double leaf wall
            /// c68dde1d-d5fe-47bc-863b-128ee839a46e
            /// </summary>
            public static Guid WallPanelElement = new Guid("c68dde1d-d5fe-47bc-863b-128ee839a46e");

            /// <summary>
            /// Element type for wall panel
            /// 04525962-72cc-4934-b433-c80151d8488d
            /// </summary>
            public static Guid WallPanel = new Guid("04525962-72cc-4934-b433-c80151d8488d");

            /// <summary>
            /// Element type for architect wall
            /// 10074EEF-9418-4D64-9C6D-23932835A7F1
            /// </summary>
            public static Guid ArchWall = new Guid("10074EEF-9418-4D64-9C6D-23932835A7F1");

            /// <summary>
            /// Element type for architect sandwich wall
            /// 2289FC30-6B93-42F7-A8D4-EE88172E3EFC
            /// </summary>
            public static Guid SandwichWall = new Guid("2289FC30-6B93-42F7-A8D4-EE88172E3EFC");

            /// <summary>
            /// Element type for thermal wall composed of an inner and an outer concrete layer and a layer in between
            /// </summary>
            public static Guid ThermalWallWithInSituConcreteCore = new Guid("AE2FCAD1-CC34-4FD2-8AF3-AE305556C4F2");

            /// <summary>
            /// Element type for thermal wall composed of an inner concrete layer and a layer in between
            /// </summary>
            public static Guid ThermalWallWithoutInSituConcreteCore = new Guid("40CABC9C-7E34-4931-9D09-4A8F76AFB295");

            /// <summary>
            /// Element type for solid wall with through outer layer
            /// <b>Subtype of <see cref="T:TEnsLib.SIN_WALLTYPES.SolidWall">Solid walls</see></b>
            /// </summary>
            public static Guid SolidWall_OuterLeafAcrossSymbol = new Guid("CA7C4FFF-013B-4AB5-974A-C5B021657DE9");

            /// <summary>
            /// Element type for wall consisting of N layers
            /// <b>Subtype of <see cref="T:TEnsLib.SIN_WALLTYPES.Wall">Wall</see></b>
            /// </summary>
            public static Guid WallConsistingOfNLayers = new Guid("D9607C82-5DA7-4EC9-8354-8E6C46021E45");
        }
        #endregion

        #region KoFe types
        /// <summary>
        /// KoFe & Free types
        /// </summary>
        public struct KoFe
        {
            /// <summary>
            /// Element type for: concrete precast unit, wooden precast unit, precast steel element or steel part
            /// bc4862b0-39f3-4716-95ce-0d7bf44ffea3
            /// </summary>
            public static Guid StructuralPrecastUnit = new Guid("bc4862b0-39f3-4716-95ce-0d7bf44ffea3");

            /// <summary>
            /// Element type for concrete precast column
            /// 99de105d-583d-49db-ad23-7051c628eb1e
            /// </summary>
            public static Guid RectangularColumn = new Guid("99de105d-583d-49db-ad23-7051c628eb1e");

            /// <summary>
            /// Element type for concrete precast footing
            /// 661c099f-4532-4ca8-83af-ba01d71682d5
            /// </summary>
            public static Guid RectangularFoundation = new Guid("661c099f-4532-4ca8-83af-ba01d71682d5");

            /// <summary>
            /// Element type for concrete precast hexagonal footing
            /// 5b1c83fd-f80c-497a-8118-fa4d77064d7f
            /// </summary>
            public static Guid HexagonalFoundation = new Guid("5b1c83fd-f80c-497a-8118-fa4d77064d7f");

            /// <summary>
            /// Element type for concrete precast wall binder
            /// 95396f79-1d40-4613-9772-cac0c620bc17
            /// </summary>
            public static Guid Binder = new Guid("95396f79-1d40-4613-9772-cac0c620bc17");

            /// <summary>
            /// Element type for concrete precast beam
            /// fd857457-ab65-4b44-a617-048797fd4b0d
            /// </summary>
            public static Guid Beam = new Guid("fd857457-ab65-4b44-a617-048797fd4b0d");

            /// <summary>
            /// Element type for concrete precast wall
            /// 1b366d2d-9d31-420f-8be7-e5aebaf0fa9e
            /// </summary>
            public static Guid Wall = new Guid("1b366d2d-9d31-420f-8be7-e5aebaf0fa9e");

            /// <summary>
            /// Element type for concrete precast slab
            /// 02b89c0a-ef5e-4456-8ab1-6bff80375280
            /// </summary>
            public static Guid Slab = new Guid("02b89c0a-ef5e-4456-8ab1-6bff80375280");

            /// <summary>
            /// Element type for concrete free column
            /// 230493e7-adaf-4519-93cb-3282ee3a0d2d
            /// </summary>
            public static Guid ColumnFree = new Guid("230493e7-adaf-4519-93cb-3282ee3a0d2d");

            /// <summary>
            /// Element type for concrete free foundation
            /// 62e1bffd-1f0d-4419-9919-685742d8c0cc
            /// </summary>
            public static Guid FoundationFree = new Guid("62e1bffd-1f0d-4419-9919-685742d8c0cc");

            /// <summary>
            /// Element type for concrete free beam
            /// 65b778bb-8749-4e31-a55d-79373ec71e19
            /// </summary>
            public static Guid BeamFree = new Guid("65b778bb-8749-4e31-a55d-79373ec71e19");

            /// <summary>
            /// Element type for concrete free binder
            /// 0a0d63c6-d4bd-4a3e-915d-f10ebbb7f322
            /// </summary>
            public static Guid BinderFree = new Guid("0a0d63c6-d4bd-4a3e-915d-f10ebbb7f322");

            /// <summary>
            /// Element type for precast concrete stairs on site
            /// 7a081ee7-1381-40cf-afb4-1f8900883202
            /// </summary>
            public static Guid StairFree = new Guid("7a081ee7-1381-40cf-afb4-1f8900883202");

            /// <summary>
            /// Element type for concrete free wall
            /// 30eaf4a9-4c73-43a5-b502-17774869889b
            /// </summary>
            public static Guid WallFree = new Guid("30eaf4a9-4c73-43a5-b502-17774869889b");

            /// <summary>
            /// Element type for concrete free slab
            /// 9dfa36eb-60e1-4046-99cf-457c4dc63c83
            /// </summary>
            public static Guid SlabFree = new Guid("9dfa36eb-60e1-4046-99cf-457c4dc63c83");

            /// <summary>
            /// Element type for concrete precast stair
            /// b83fedd4-c97a-42b3-914f-7d4a8bf2f573
            /// </summary>
            public static Guid Stair = new Guid("b83fedd4-c97a-42b3-914f-7d4a8bf2f573");

            /// <summary>
            /// Element type for concrete precast architect stair
            /// 55E341CD-50DC-42b1-B84B-A97981E860FC
            /// </summary>
            public static Guid ArchStair = new Guid("55E341CD-50DC-42b1-B84B-A97981E860FC");

            /// <summary>
            /// Element type for concrete precast free in-situ
            /// 44ff6b24-40c0-4851-9117-95d57a2982c7
            /// </summary>
            public static Guid FreeFree = new Guid("44FF6B24-40C0-4851-9117-95D57A2982C7");
        }
        #endregion

        #region Steel types
        /// <summary>
        /// Steel types
        /// </summary>
        public struct Steel
        {
            #region Steel assembly types
            /// <summary>
            /// Element type for steel assembly - General
            /// </summary>
            public static Guid SteelAssembly = new Guid("315BC152-DA91-4857-A2E1-DFF14B78520C");
            /// <summary>
            /// Element type for steel assembly - Beam
            /// </summary>
            public static Guid SteelAssemblyBeam = new Guid("1428D13E-E2F5-4675-BE98-65E83A889354");
            /// <summary>
            /// Element type for steel assembly - Column
            /// </summary>
            public static Guid SteelAssemblyColumn = new Guid("B069F4B1-EA8B-44c3-81DF-DA167E7B80B1");
            /// <summary>
            /// Element type for steel assembly - Plate
            /// </summary>
            public static Guid SteelAssemblyPlate = new Guid("5D804E4D-934C-4EBC-926C-CE367B930557");
            /// <summary>
            /// Element type for steel assembly - Truss
            /// </summary>
            public static Guid SteelAssemblyTruss = new Guid("423B9F7C-B248-49aa-998E-327AA48D7BF8");

            /// <summary>
            /// Element type for steel assembly - Structral purlin
            /// </summary>
            public static Guid SteelAssemblyPurlin = new Guid("E18220E1-7945-4E62-9280-FDF5A96FCFD7");
            /// <summary>
            /// Element type for steel assembly - Structral eaves beam
            /// </summary>
            public static Guid SteelAssemblyEavesBeam = new Guid("B96D2D37-5D9D-4083-909B-9D329E2D26AB");
            /// <summary>
            /// Element type for steel assembly - Structral roof beam
            /// </summary>
            public static Guid SteelAssemblyRoofBeam = new Guid("5E1B194D-B3B5-4E9B-B6E3-670A3D7E8A37");
            /// <summary>
            /// Element type for steel assembly - Structral roof girder
            /// </summary>
            public static Guid SteelAssemblyRoofGirder = new Guid("C092FB22-D967-4109-AA7D-7F5228E7E1A3");
            /// <summary>
            /// Element type for steel assembly - Structral rafter
            /// </summary>
            public static Guid SteelAssemblyRafter = new Guid("EA844632-C4A7-4105-B4F6-3BABB31B7441");
            /// <summary>
            /// Element type for steel assembly - Structral joist
            /// </summary>
            public static Guid SteelAssemblyJoist = new Guid("18B9F9C3-4637-432F-AB93-5C09CA2EC312");
            /// <summary>
            /// Element type for steel assembly - Structral crane beam
            /// </summary>
            public static Guid SteelAssemblyCraneBeam = new Guid("2DAE7592-2AB9-4BBF-814F-85BA0D7F4C18");

            /// <summary>
            /// Element type for steel assembly - Structral hand rail
            /// </summary>
            public static Guid SteelAssemblyHandRail = new Guid("D01446CC-7C22-40F8-BAC5-EBD2E259F35D");
            /// <summary>
            /// Element type for steel assembly - Structral stair tread
            /// </summary>
            public static Guid SteelAssemblyStairTread = new Guid("545E7742-81F7-4120-B2FD-960F5B17DCF4");
            /// <summary>
            /// Element type for steel assembly - Structral stair stringer
            /// </summary>
            public static Guid SteelAssemblyStairStringer = new Guid("FB5F8B3A-B23E-4FF9-8E9B-CE33F04C6252");
            /// <summary>
            /// Element type for steel assembly - Structral ladder
            /// </summary>
            public static Guid SteelAssemblyLadder = new Guid("77DF81D8-95C3-44EB-A38A-0F28BC85C460");
            /// <summary>
            /// Element type for steel assembly - Structral caged ladder
            /// </summary>
            public static Guid SteelAssemblyCagedLadder = new Guid("0C8EBFB1-0CC7-4C76-9AAE-2B12CAE054C8");

            /// <summary>
            /// Element type for steel assembly - Structral gable post
            /// </summary>
            public static Guid SteelAssemblyGablePost = new Guid("CB413DC1-FB5D-4196-8C6E-3058E404786B");
            /// <summary>
            /// Element type for steel assembly - Structral door post
            /// </summary>
            public static Guid SteelAssemblyDoorPost = new Guid("661063F3-551C-4F18-8A08-C931C59A2B89");
            /// <summary>
            /// Element type for steel assembly - Structral trimmer
            /// </summary>
            public static Guid SteelAssemblyTrimmer = new Guid("90527764-A979-4E8E-8271-F43BCEE55BD0");
            /// <summary>
            /// Element type for steel assembly - Structral cladding rail
            /// </summary>
            public static Guid SteelAssemblyCladdingRail = new Guid("FB10CCE7-922F-42CE-9B42-816AE1F7ACA8");
            /// <summary>
            /// Element type for steel assembly - Structral cleat
            /// </summary>
            public static Guid SteelAssemblyCleat = new Guid("EA57E80B-326A-484D-B73D-11A11D87BF07");

            /// <summary>
            /// Element type for steel assembly - Structral wall panel
            /// </summary>
            public static Guid SteelAssemblyWallPanel = new Guid("603C12CF-B0EB-47D6-ABD3-486FAD1F6387");
            /// <summary>
            /// Element type for steel assembly - Structral roof panel
            /// </summary>
            public static Guid SteelAssemblyRoofPanel = new Guid("932394E4-8355-485D-A129-D31B6429606A");
            /// <summary>
            /// Element type for steel assembly - Structral shim plate
            /// </summary>
            public static Guid SteelAssemblyShimPlate = new Guid("79E27AB8-20DE-4023-B36C-83C6658762F6");

            /// <summary>
            /// Element type for steel assembly - Structral anchor plate
            /// </summary>
            public static Guid SteelAssemblyAnchorPlate = new Guid("6E42A7C0-BD92-4175-BDF9-96C434A3F552");
            /// <summary>
            /// Element type for steel assembly - Structral bracket
            /// </summary>
            public static Guid SteelAssemblyBracket = new Guid("42358F3A-7CA0-4E12-9A4A-77C0DB70476A");
            /// <summary>
            /// Element type for steel assembly - Structral windbrace
            /// </summary>
            public static Guid SteelAssemblyWindbrace = new Guid("D371B9A2-807E-414B-AA54-3E801AA8DE59");
            #endregion

            /// <summary>
            /// Element type for steel profile
            /// 5218b80a-fb44-4b92-a0a0-2d5cee31ad4b
            /// </summary>
            public static Guid SteelProfile = new Guid("5218B80A-FB44-4b92-A0A0-2D5CEE31AD4B");
            /// <summary>
            /// Element type for steel beam
            /// ec8ef60f-112f-49bb-817b-b9dd40d99938
            /// </summary>
            public static Guid SteelBeam = new Guid("EC8EF60F-112F-49bb-817B-B9DD40D99938");

            /// <summary>
            /// Element type for steel column
            /// cd9fa763-a83c-4685-a451-98c548dbaf3f
            /// </summary>
            public static Guid SteelColumn = new Guid("CD9FA763-A83C-4685-A451-98C548DBAF3F");
            /// <summary>
            /// Element type for steel plate
            /// ae62b5e4-961f-49d3-9df2-4c9e8e817853
            /// </summary>
            public static Guid SteelPlate = new Guid("AE62B5E4-961F-49d3-9DF2-4C9E8E817853");
            /// <summary>
            /// Element type for steel base plate
            /// 44f424db-afde-4d63-8a30-e4ff992bf5c5
            /// </summary>
            public static Guid SteelBasePlate = new Guid("44F424DB-AFDE-4d63-8A30-E4FF992BF5C5");
            /// <summary>
            /// Element type for steel end plate
            /// 75623ece-4dd7-4cbe-9e58-285cac3ea8c0
            /// </summary>
            public static Guid SteelEndPlate = new Guid("75623ECE-4DD7-4cbe-9E58-285CAC3EA8C0");
            /// <summary>
            /// Element type for steel cap plate
            /// fef521fc-0903-4a38-af4a-68a69d482dfb
            /// </summary>
            public static Guid SteelCapPlate = new Guid("FEF521FC-0903-4a38-AF4A-68A69D482DFB");
            /// <summary>
            /// Element type for steel stiffener
            /// 16ef7b05-7089-4499-8efd-244104621b88
            /// </summary>
            public static Guid SteelStiffener = new Guid("16EF7B05-7089-4499-8EFD-244104621B88");
            /// <summary>
            /// Element type for steel anchor plate
            /// 272001a8-51b5-4415-aed5-af69eee7c9c4
            /// </summary>
            public static Guid SteelAnchorPlate = new Guid("272001A8-51B5-4415-AED5-AF69EEE7C9C4");
            /// <summary>
            /// Element type for steel gusset plate
            /// 1a022170-cb11-4ab5-aea5-114690ace5af
            /// </summary>
            public static Guid SteelGussetPlate = new Guid("1A022170-CB11-4AB5-AEA5-114690ACE5AF");
            /// <summary>
            /// Element type for steel windbrace
            /// 344fe582-cf25-4e71-ab3e-0bc96e79b649
            /// </summary>
            public static Guid SteelAngleWindbrace = new Guid("344FE582-CF25-4E71-AB3E-0BC96E79B649");
            /// <summary>
            /// Element type for steel cable windbrace
            /// d90f8a2d-858f-4f54-b9aa-0e8676870941
            /// </summary>
            public static Guid SteelCableWindbrace = new Guid("D90F8A2D-858F-4F54-B9AA-0E8676870941");
            /// <summary>
            /// Element type for steel rod windbrace
            /// f8b39132-50f0-4709-9504-3219d06d11ee
            /// </summary>
            public static Guid SteelRodWindbrace = new Guid("F8B39132-50F0-4709-9504-3219D06D11EE");
            /// <summary>
            /// Element type for steel pipe windbrace
            /// f043b354-7561-4a69-b943-611e23f17304
            /// </summary>
            public static Guid SteelPipeWindbrace = new Guid("F043B354-7561-4A69-B943-611E23F17304");

            /// <summary>
            /// Element type for steel structral purlin
            /// </summary>
            public static Guid SteelPurlin = new Guid("24E46D15-98EC-4BA7-BA62-B89BFBF0CDDF");
            /// <summary>
            /// Element type for steel structral eaves beam
            /// </summary>
            public static Guid SteelEavesBeam = new Guid("CD9AFC73-312F-4735-985D-317E5A846039");
            /// <summary>
            /// Element type for steel structral rafter
            /// </summary>
            public static Guid SteelRafter = new Guid("E0E3FDC2-CA0C-4C06-B521-9DBE48777949");
            /// <summary>
            /// Element type for steel structral joist
            /// </summary>
            public static Guid SteelJoist = new Guid("CD617CC1-E381-4439-81B3-A24BCFADB939");
            /// <summary>
            /// Element type for steel structral crane beam
            /// </summary>
            public static Guid SteelCraneBeam = new Guid("596D8914-CD81-4E7A-A793-3E54BA97D29E");

            /// <summary>
            /// Element type for steel flange plate
            /// 32f4a18d-bb4b-4bbb-a4f5-3f25166635e9
            /// </summary>
            public static Guid SteelFlangePlate = new Guid("32F4A18D-BB4B-4BBB-A4F5-3F25166635E9");
            /// <summary>
            /// Element type for steel web plate
            /// d74b556e-9dd9-4f34-91df-cfbdd13dbbd1
            /// </summary>
            public static Guid SteelWebPlate = new Guid("D74B556E-9DD9-4F34-91DF-CFBDD13DBBD1");
            /// <summary>
            /// Element type for steel diamond plate
            /// 85dffe69-c645-49c8-9b26-3f672e126fee
            /// </summary>
            public static Guid SteelDiamondPlate = new Guid("85DFFE69-C645-49C8-9B26-3F672E126FEE");
            /// <summary>
            /// Element type for steel shim plate
            /// 4b04f791-fbfb-4301-9a92-08a75eb08661
            /// </summary>
            public static Guid SteelShimPlate = new Guid("4B04F791-FBFB-4301-9A92-08A75EB08661");
        }
        #endregion

        #region Elementbound types
        /// <summary>
        /// Elementbound types
        /// </summary>
        public struct Elementbound
        {
            /// <summary>
            /// Element type for Stirrup
            /// d4448109-f276-4b0d-9279-cc6ae6a680cb
            /// </summary>
            public static Guid Stirrup = new Guid("d4448109-f276-4b0d-9279-cc6ae6a680cb");

            /// <summary>
            /// Element type for Stirrup longitudinal reinforcement
            /// 5ca0c167-ba2b-4ec0-92de-fdab9b361c9d
            /// </summary>
            public static Guid StirrupLongReinforcement = new Guid("5ca0c167-ba2b-4ec0-92de-fdab9b361c9d");

            /// <summary>
            /// Mesh_cage
            /// ead5d902-a895-43fc-8e34-c2bc87f9a3c8
            /// </summary>
            public static Guid Mesh_cage = new Guid("ead5d902-a895-43fc-8e34-c2bc87f9a3c8");

            /// <summary>
            /// A free bent mesh that has been preinserted via MAVE. Mainly used for FEHR reinforcement system.
            /// </summary>
            public static Guid SecondaryFreeBentMesh = new Guid("2F55E49A-8260-44c8-A31D-3096355BB51B");

            /// <summary>
            /// Preinserted via MAVE CAD program. Supplier is manually. This Reinforcement type has to be inserted from outside. No MWS or another reinforcement module
            /// will automatically create surrounding edges with this type. Same as <see cref="SecondaryFreeBentMesh">SecondaryFreeBentMesh</see>.
            /// Element type also used for secondary welding mesh for PPfestool or CAD-Machine.
            /// a028bc27-a697-4add-babe-42523eae93c3
            /// </summary>
            public static Guid BentMesh = new Guid("A028BC27-A697-4add-BABE-42523EAE93C3");

            /// <summary>
            /// Element type for AWM meshes, primary or secondary meshes
            /// </summary>
            public static Guid AWMMesh = new Guid("7838C91C-F958-4a2e-B34A-6ED64A9C00C3");

            /// <summary>
            /// Element type for leaf
            /// 9b0c9387-f9d1-4ea1-8ede-2da8240ed53b
            /// </summary>
            public static Guid Leaf = new Guid("9B0C9387-F9D1-4ea1-8EDE-2DA8240ED53B");

            /// <summary>
            /// Element type for plate
            /// b9447622-2fbd-453b-885e-7f7f5e4d5c01
            /// </summary>
            public static Guid Plate = new Guid("B9447622-2FBD-453B-885E-7F7F5E4D5C01");

            /// <summary>
            /// Element type for opening
            /// 0a98744d-baf5-4606-ad86-2097a93f188f
            /// </summary>
            public static Guid Opening = new Guid("0A98744D-BAF5-4606-AD86-2097A93F188F");
            /// <summary>
            /// Element type for edge (not fitting bars)
            /// 1feda1c0-1c53-432c-bb3d-5d0752c05718
            /// </summary>
            public static Guid Edge = new Guid("1FEDA1C0-1C53-432c-BB3D-5D0752C05718");

            /// <summary>
            /// Element type for bendingShape
            /// ceb4787f-b774-4d9e-bb74-147fd5f23a52
            /// </summary>
            public static Guid BendingShape = new Guid("CEB4787F-B774-4d9e-BB74-147FD5F23A52");

            /// <summary>
            /// Element type for StirrupCage
            /// 6c95d781-f362-4b28-997d-7133dfbb7e84
            /// </summary>
            public static Guid StirrupCage = new Guid("6C95D781-F362-4b28-997D-7133DFBB7E84");

            /// <summary>
            /// Element type for ReinforcementLevel
            /// 39d0d0eb-1b88-4607-b57a-991646a81b20
            /// </summary>
            public static Guid ReinforcementLevel = new Guid("39D0D0EB-1B88-4607-B57A-991646A81B20");

            /// <summary>
            /// Element type for HollowBlock
            /// 5c6767dc-9345-4c71-9d2c-108e9c9895cf
            /// </summary>
            public static Guid HollowBlock = new Guid("5C6767DC-9345-4c71-9D2C-108E9C9895CF");

            /// <summary>
            /// Element type for BottomReinforcement
            /// 9f981fa0-a37c-4b44-8625-43c81dd6b40b
            /// </summary>
            public static Guid Reinforcement_Bottom = new Guid("9F981FA0-A37C-4b44-8625-43C81DD6B40B");

            /// <summary>
            /// Element type for TopReinforcement
            /// 1ecdb3b0-21ac-471e-858d-0609da224c6a
            /// </summary>
            public static Guid Reinforcement_Top = new Guid("1ECDB3B0-21AC-471e-858D-0609DA224C6A");

            /// <summary>
            /// Element type for Fixtures
            /// 8FE822CF-DCF6-42b0-9915-7C76DA73844A
            /// </summary>
            public static Guid Fixtures = new Guid("8FE822CF-DCF6-42b0-9915-7C76DA73844A");

            /// <summary>
            /// Element type for SlabParts
            /// 36E8B100-DD63-47b6-9328-6B88870F220F
            /// </summary>
            public static Guid SlabParts = new Guid("36E8B100-DD63-47b6-9328-6B88870F220F");

            /// <summary>
            /// Element type for Openings
            /// 20E3CBF3-1C20-47ea-8317-26E70B4ECBE6
            /// </summary>
            public static Guid Openings = new Guid("20E3CBF3-1C20-47ea-8317-26E70B4ECBE6");

            /// <summary>
            /// Element type for Edges
            /// 5DEB60A3-5C5A-4db2-96AF-168893F21C7A
            /// </summary>
            public static Guid Edges = new Guid("5DEB60A3-5C5A-4db2-96AF-168893F21C7A");

            /// <summary>
            /// Element type for Min Max Body
            /// 6DF9DEEB-8A92-4b44-9505-3DDCEA22520C
            /// </summary>
            public static Guid MinMaxBody = new Guid("6DF9DEEB-8A92-4b44-9505-3DDCEA22520C");

            #region Reinforcement types
            /// <summary>
            /// Reinforcement type
            /// </summary>
            public struct Reinforcements
            {
                /// <summary>
                /// Element type for general reinforcement
                /// 8e2757b2-bd04-4371-ae23-0c2d14a12b77
                /// </summary>
                public static Guid Reinforcement = new Guid("8e2757b2-bd04-4371-ae23-0c2d14a12b77");

                /// <summary>
                /// Element type for undefined <b>bar</b> reinforcement
                /// da1a01ce-e160-4092-a97d-09a15e376750
                /// </summary>
                public static Guid UndefinedBars = new Guid("da1a01ce-e160-4092-a97d-09a15e376750");
                /// <summary>
                /// Element type for horizontal <b>bar</b> reinforcement
                /// 98cb8fe6-0b74-44a1-8786-8d02ab30dfbb
                /// </summary>
                public static Guid LongitudinalBars = new Guid("98cb8fe6-0b74-44a1-8786-8d02ab30dfbb");
                /// <summary>
                /// Element type for vertical <b>bar</b> reinforcement
                /// 1b3a239e-c83f-4e0b-9785-af4e38f45771
                /// </summary>
                public static Guid CrossBars = new Guid("1b3a239e-c83f-4e0b-9785-af4e38f45771");
                /// <summary>
                /// Element type for secondary <b>bar</b> reinforcement
                /// 8c655d79-d979-4e54-87a0-e92a5db7d39e
                /// </summary>
                public static Guid SecondaryBars = new Guid("8c655d79-d979-4e54-87a0-e92a5db7d39e");
                /// <summary>
                /// Element type for trimming (edge-, corner) <b>bar</b> reinforcement
                /// 4cd31925-972b-40d4-8e8e-24db49532070
                /// </summary>
                public static Guid TrimmingBars = new Guid("4cd31925-972b-40d4-8e8e-24db49532070");
                /// <summary>
                /// Element type for transport<b>bar</b>  reinforcement
                /// 193337f5-5383-442e-bcf2-7f35a87605ca
                /// </summary>
                public static Guid TransportBars = new Guid("193337f5-5383-442e-bcf2-7f35a87605ca");
                /// <summary>
                /// Element type for web <b>bar</b> reinforcement
                /// f5c7b59f-f673-404d-954d-817cc2b94ae0
                /// </summary>
                public static Guid WebBars = new Guid("f5c7b59f-f673-404d-954d-817cc2b94ae0");
                /// <summary>
                /// Element type for connection <b>bar</b> reinforcement
                /// 30ffd3e9-8e60-4f10-8bfc-8b83ec8783b1
                /// Same as <see cref="T:ObvoNia.Interfaces.ReinforcementTypes.ConnectionBona">ConnectionBona</see>
                /// </summary>
                public static Guid ConnectionBars = new Guid("30ffd3e9-8e60-4f10-8bfc-8b83ec8783b1");
                /// <summary>
                /// Element type for lifting bolts
                /// 313a1c5b-bd64-4d1f-ba71-87b37329bc91
                /// </summary>
                public static Guid LiftingBolts = new Guid("313a1c5b-bd64-4d1f-ba71-87b37329bc91");

                #region Reinforcement types used in wooden elements
                /// <summary>
                /// Element type for secondary stirrups
                /// d99b6dbd-9a6d-40bc-a66c-19353cd8a9a9
                /// </summary>
                public static Guid SecondaryStirrups = new Guid("d99b6dbd-9a6d-40bc-a66c-19353cd8a9a9");
                /// <summary>
                /// Element type for L-connection <b>bars</b> reinforcement
                /// da1b941b-1758-42e9-b036-b822fde7533f
                /// Same as <see cref="T:ObvoNia.Interfaces.ReinforcementTypes.L_ConnectionBars">L_ConnectionBars</see>
                /// </summary>
                public static Guid L_connectionBars = new Guid("da1b941b-1758-42e9-b036-b822fde7533f");

                #region MWS element
                /// <summary>
                /// Element type for longitudinal stirrups
                /// 55ec0410-8429-450f-8737-eab7d0567b6e
                /// </summary>
                public static Guid StirrupLongitudinalBars = new Guid("55ec0410-8429-450f-8737-eab7d0567b6e");

                /// <summary>
                /// Element type for loose longitudinal bars
                /// 3c19c04a-8a04-4558-9da3-c08596e30ff6
                /// </summary>
                public static Guid MWSLongitudinalBars = new Guid("3c19c04a-8a04-4558-9da3-c08596e30ff6");

                /// <summary>
                /// Element type for loose cross bars
                /// 5cf14bb1-631f-4abe-b8c9-8d5c4981caed
                /// </summary>
                public static Guid MWSCrossBars = new Guid("5cf14bb1-631f-4abe-b8c9-8d5c4981caed");

                /// <summary>
                /// Element type for loose secondary bars
                /// 3196e6fa-1f08-44a0-8beb-8088df305dc3
                /// </summary>
                public static Guid MWSSecondaryBars = new Guid("3196e6fa-1f08-44a0-8beb-8088df305dc3");

                /// <summary>
                /// Element type for loose edge bars
                /// c23ab34c-bdda-4983-9455-a63f38a65997
                /// </summary>
                public static Guid MWSLooseBars = new Guid("c23ab34c-bdda-4983-9455-a63f38a65997");

                /// <summary>
                /// Element type for assembly bars
                /// 67df076d-9db7-4fee-9d4c-a4765bca02c1
                /// </summary>
                public static Guid MWSAssemblyBars = new Guid("67df076d-9db7-4fee-9d4c-a4765bca02c1");

                /// <summary>
                /// Element type for stirrups on secondary surface
                /// f8a2d095-aa8a-4304-95f4-e1cbfa20aeec
                /// </summary>
                public static Guid MWSSecondaryStirrups = new Guid("f8a2d095-aa8a-4304-95f4-e1cbfa20aeec");

                /// <summary>
                /// Element type for longitudinal <b>bars</b> on secondary surface
                /// 836909eb-8fe7-4074-85d1-3682dd333f5c
                /// </summary>
                public static Guid MWSStirrupLongitudinalBars = new Guid("836909eb-8fe7-4074-85d1-3682dd333f5c");


                /// <summary>
                /// Element type for already transferred MWS bars
                /// beef0a76-b2b2-448b-b555-72bcefbc2d2f
                /// </summary>
                public static Guid AlreadyTransfered = new Guid("beef0a76-b2b2-448b-b555-72bcefbc2d2f");

                /// <summary>
                /// Element type for loose longitudinal <b>bars</b> on secondary surface
                /// 77c3cc69-a9a3-4050-90b0-afc9dc0b9acd
                /// </summary>
                public static Guid MWSStirrupLongitudinalLooseBars = new Guid("77c3cc69-a9a3-4050-90b0-afc9dc0b9acd");

                #endregion

                #region FEHR element
                /// <summary>
                /// Element type for longitudinal <b>bars</b> on FEHR stirrup surface
                /// 063954fb-bbe6-4609-8bd2-ab1cff2d1a48
                /// </summary>
                public static Guid FEHRStirrupLongitudinalBars = new Guid("063954fb-bbe6-4609-8bd2-ab1cff2d1a48");
                /// <summary>
                /// Element type for stirrups on FEHR stirrup surface
                /// f72c5b87-6d11-4962-b793-b6de3e0986a9
                /// </summary>
                public static Guid FEHRStirrups = new Guid("f72c5b87-6d11-4962-b793-b6de3e0986a9");
                #endregion

                #region FF element
                /// <summary>
                /// Element type for longitudinal <b>bars</b> on FFs
                /// 07876b7e-b32c-4fbd-9da1-43c767fa627b
                /// </summary>
                public static Guid FFStirrupLongitudinalBars = new Guid("07876b7e-b32c-4fbd-9da1-43c767fa627b");

                /// <summary>
                /// Element type for longitudinal <b>stirrups</b> on FFs
                /// 831e447e-b43f-40e6-b52d-0c91d8a88899
                /// </summary>
                public static Guid FFStirrups = new Guid("831e447e-b43f-40e6-b52d-0c91d8a88899");
                #endregion

                /// <summary>
                /// Element type for loose longitudinal bars on rib
                /// 11f052ae-dd97-4cd3-b677-1621fdba9fa7
                /// </summary>
                public static Guid MWSBulkLongitudinalBars = new Guid("11f052ae-dd97-4cd3-b677-1621fdba9fa7");

                /// <summary>
                /// Element type for loose cross bars on rib
                /// 214e9a09-32cc-43bf-93c5-bdae1ae145fe
                /// </summary>
                public static Guid MWSBulkCrossBars = new Guid("214e9a09-32cc-43bf-93c5-bdae1ae145fe");

                /// <summary>
                /// Element type for loose Edge Bars
                /// 29559bc5-9f80-4d60-8ce9-f3c4bc705f38
                /// </summary>
                public static Guid EdgeBars = new Guid("29559bc5-9f80-4d60-8ce9-f3c4bc705f38");
                
                #region GFRP element
                /// <summary>
                /// Element type for GFRP Links
                /// 1ecabf26-ff9f-4c10-9335-93e628e5335d
                /// </summary>
                public static Guid GrpEbtBuegel = new Guid("1ECABF26-FF9F-4c10-9335-93E628E5335D");

                /// <summary>
                /// Element type for GFRP longitudinal rebars
                /// ad4729fc-028c-4a01-a281-09c2dc81738a
                /// </summary>
                public static Guid GrpEbtLaengsEisen = new Guid("AD4729FC-028C-4a01-A281-09C2DC81738A");
                #endregion

                #region Loose Longitudinal bars
                /// <summary>
                /// Element type for MWS loose longitudinal bars
                /// </summary>
                public static Guid MWSLooseLongitudinalBars = new Guid("042AE1A0-47E2-40f1-B531-AEF856B1A150");

                /// <summary>
                /// Element type for MWS loose cross bars
                /// </summary>
                public static Guid MWSLooseCrossBars = new Guid("37331AF3-0203-420e-AF17-B3FF38283658");

                /// <summary>
                /// Element type for MWS loose assembly bars
                /// </summary>
                public static Guid MWSLooseAssembly = new Guid("F0F8E038-587F-4903-9A9C-8F16D22486F9");

                /// <summary>
                /// Element type for MWS loose secondary bars
                /// </summary>
                public static Guid MWSLooseSecondaryBars = new Guid("91A8919A-21AE-43c3-8467-9053EE7A7763");

                /// <summary>
                /// Element type for MWS secondary stirrups loose
                /// </summary>
                public static Guid MWSSecondaryStirrupsLoose = new Guid("FC353A15-8FC3-4649-A84F-39C2C8DC133E");
                #endregion

                #region Cuttinglist of precastelements
                /// <summary>
                /// Element type for precast element PEL16
                /// </summary>
                public static Guid CuttingList_without_MWS = new Guid("D59F2C8C-32A4-4e8a-BF43-4CB70E2E9A81");
                /// <summary>
                /// Element type for precast element PEL20
                /// </summary>
                public static Guid CuttingList_with_MWS = new Guid("9A9FE513-7CE7-4661-B373-B848B3A5371C");
                #endregion

                #endregion
            }
            #endregion

            #region Mesh types
            /// <summary>
            /// Mesh type
            /// </summary>
            public struct Meshes
            {
                /// <summary>
                /// Element type for general mesh
                /// 136ece05-7c6c-4158-8919-a97d00474f7f
                /// </summary>
                public static Guid Mesh = new Guid("136ece05-7c6c-4158-8919-a97d00474f7f");

                /// <summary>
                /// Element type for undefined mesh
                /// 655f1d06-0495-43af-a770-1e6f2bde8645
                /// </summary>
                public static Guid UndefinedMesh = new Guid("655f1d06-0495-43af-a770-1e6f2bde8645");
                /// <summary>
                /// Element type for standard mesh
                /// b2e7f5cd-23ba-4824-8095-17ac9abac51c
                /// </summary>
                public static Guid BasicMesh = new Guid("b2e7f5cd-23ba-4824-8095-17ac9abac51c");
                /// <summary>
                /// Element type for secondary mesh
                /// 5a443e2c-b288-4fb3-a303-8cac473d08cc
                /// </summary>
                public static Guid SecondaryMesh = new Guid("5a443e2c-b288-4fb3-a303-8cac473d08cc");
                /// <summary>
                /// Element type for edge mesh
                /// 4b47491a-824a-4fab-8357-8d3d6acc92f6
                /// </summary>
                public static Guid EdgeMesh = new Guid("4b47491a-824a-4fab-8357-8d3d6acc92f6");
                /// <summary>
                /// Element type for joint mesh
                /// 9e759ebe-cfb3-4235-a5eb-7c6fc13a32ca
                /// </summary>
                public static Guid JointMesh = new Guid("9e759ebe-cfb3-4235-a5eb-7c6fc13a32ca");
            }
            #endregion

            #region Girder types
            /// <summary>
            /// Girder type
            /// </summary>
            public struct Girders
            {
                /// <summary>
                /// Element type for general girder
                /// 1839d2bc-24ec-44cc-827c-9204ebe39d98
                /// </summary>
                public static Guid Girder = new Guid("1839d2bc-24ec-44cc-827c-9204ebe39d98");

                /// <summary>
                /// Element type for undefined girder
                /// d61cdf5d-ebd6-4647-b448-1f565c8c8776
                /// </summary>
                public static Guid UndefinedGirders = new Guid("d61cdf5d-ebd6-4647-b448-1f565c8c8776");
                /// <summary>
                /// Element type for standard girder
                /// c2d1807b-e986-46cf-b1a4-2b1214e2f227
                /// </summary>
                public static Guid StandardGirders = new Guid("c2d1807b-e986-46cf-b1a4-2b1214e2f227");
                /// <summary>
                /// Element type for secondary girder
                /// 7606d59d-f692-4f81-aeee-c631e7f55257
                /// </summary>
                public static Guid SecondaryGirders = new Guid("7606d59d-f692-4f81-aeee-c631e7f55257");
                /// <summary>
                /// Element type for shear girder
                /// ff605497-964e-4771-ab79-c9f945cadb43
                /// </summary>
                public static Guid ShearGirders = new Guid("ff605497-964e-4771-ab79-c9f945cadb43");
                /// <summary>
                /// Element type for trimming girder
                /// 8c0b4031-67d4-4553-826e-5565b78bc7db
                /// </summary>
                public static Guid TrimmingGirders = new Guid("8c0b4031-67d4-4553-826e-5565b78bc7db");
                /// <summary>
                /// Element type for edge girder
                /// f8972a57-287a-4c48-9763-8c40a947b892
                /// </summary>
                public static Guid EdgeGirders = new Guid("f8972a57-287a-4c48-9763-8c40a947b892");
            }
            #endregion

            #region Fixture types
            /// <summary>
            /// Fixture type
            /// </summary>
            public struct FixtureGroup
            {
                /// <summary>
                /// Element type for fixture
                /// 3b899b87-ea94-4617-934e-5ca58cd565ad
                /// </summary>
                public static Guid Fixture = new Guid("3b899b87-ea94-4617-934e-5ca58cd565ad");

                /// <summary>
                /// Element type for undefined fixture
                /// 80f11be1-b891-4267-aadc-3a70497c5de7
                /// </summary>
                public static Guid UndefinedFixture = new Guid("80f11be1-b891-4267-aadc-3a70497c5de7");
                /// <summary>
                /// Element type for symbol shaped fixture
                /// fc613d9f-d934-4b62-afcc-5419137214bd
                /// </summary>
                public static Guid SymbolShapedFixture = new Guid("fc613d9f-d934-4b62-afcc-5419137214bd");
                /// <summary>
                /// Element type for linear fixture
                /// e39bba01-07be-4223-b713-8b8a8fefbe01
                /// </summary>
                public static Guid LinearFixture = new Guid("e39bba01-07be-4223-b713-8b8a8fefbe01");
                /// <summary>
                /// Element type for surface fixture
                /// 827f36c3-1d6d-41cc-a97a-14b9bd4b925d
                /// </summary>
                public static Guid SurfaceFixture = new Guid("827f36c3-1d6d-41cc-a97a-14b9bd4b925d");

                /// <summary>
                /// Element type for symbol shaped 2D-fixture
                /// d757ac9c-730c-4cf7-b7b1-5161a7caaaf8
                /// </summary>
                public static Guid SymbolShaped2DFixture = new Guid("d757ac9c-730c-4cf7-b7b1-5161a7caaaf8");
                /// <summary>
                /// Element type for linear 2D-fixture
                /// c1e96e40-87bc-4d86-9866-4616f2f16a9b
                /// </summary>
                public static Guid Linear2DFixture = new Guid("c1e96e40-87bc-4d86-9866-4616f2f16a9b");
                /// <summary>
                /// Element type for surface 2D-fixture
                /// cf5fe669-2a84-4e5c-bffe-5b8bb987909b
                /// </summary>
                public static Guid Surface2DFixture = new Guid("cf5fe669-2a84-4e5c-bffe-5b8bb987909b");

                /// <summary>
                /// Element type for outline fixture
                /// 859b6a8c-7ab1-4304-81e9-376b103becf0
                /// </summary>
                public static Guid OutlineFixture = new Guid("859b6a8c-7ab1-4304-81e9-376b103becf0");
                /// <summary>
                /// Element type for profile fixture
                /// 65e5637d-68fa-4ac1-865b-7f41bb8e0790
                /// </summary>
                public static Guid ProfileFixture = new Guid("65e5637d-68fa-4ac1-865b-7f41bb8e0790");

                /// <summary>
                /// Element type for bubble
                /// 1d588a92-e740-4bc9-8165-de96628a03c7
                /// </summary>
                public static Guid Bubble = new Guid("1d588a92-e740-4bc9-8165-de96628a03c7");
            }
            #endregion

            #region Filling types
            /// <summary>
            /// Fillings type
            /// </summary>
            public struct Fillings
            {
                /// <summary>
                /// Element type for filling
                /// a4cdf693-a6a2-464d-afc7-4cf587c5a556
                /// </summary>
                public static Guid Filling = new Guid("A4CDF693-A6A2-464d-AFC7-4CF587C5A556");

                /// <summary>
                /// Element type for undefined filling
                /// 7515265b-6241-49a5-82b1-18f1c406ef3a
                /// </summary>
                public static Guid UndefinedFilling = new Guid("7515265B-6241-49a5-82B1-18F1C406EF3A");
                /// <summary>
                /// Element type for box filling
                /// a45384b3-654c-4b85-8022-e63add20ec0e
                /// </summary>
                public static Guid BoxFilling = new Guid("A45384B3-654C-4b85-8022-E63ADD20EC0E");
                /// <summary>
                /// Element type for bubble filling
                /// c2110d6e-ec3a-428d-8ef8-4683de8f3212
                /// </summary>
                public static Guid BubbleFilling = new Guid("C2110D6E-EC3A-428d-8EF8-4683DE8F3212");
                /// <summary>
                /// Element type for insulation filling
                /// 32ec4ce0-f74f-4107-816b-839bf0e37cfd
                /// </summary>
                public static Guid InsulationFilling = new Guid("32EC4CE0-F74F-4107-816B-839BF0E37CFD");
            }
            #endregion

            #region RasterStone types
            /// <summary>
            /// RasterStones type
            /// </summary>
            public struct RasterStones
            {
                /// <summary>
                /// Element type for raster stone
                /// </summary>
                public static Guid RasterStone = new Guid("1E085F0D-79A6-4405-8F99-1B5BFEBF9E2C");

                /// <summary>
                /// Element type for standard raster stone
                /// </summary>
                public static Guid RasterStone_Standard = new Guid("146CC223-B602-458d-A6D9-D49D541881E2");
                /// <summary>
                /// Element type for half raster stone
                /// </summary>
                public static Guid RasterStone_Half = new Guid("08DB2080-0ACF-4084-9667-03D8C0D201DE");
                /// <summary>
                /// Element type for ribbed slab raster stone
                /// </summary>
                public static Guid RasterStone_Rib = new Guid("E6B2DC01-BC2F-4c23-8803-F2ADD48DA056");
                /// <summary>
                /// Element type for raster stone for girder
                /// </summary>
                public static Guid RasterStone_Girder = new Guid("3F65A321-5819-41e9-A169-75A74FD613FB");
            }
            #endregion
        }
        #endregion

        #region Non-Elementbound types
        /// <summary>
        /// Non-Elementbound types
        /// </summary>
        public struct nonElementbound
        {
            #region Single Element Type Declarations
            /// <summary>
            /// Element type for stirrup
            /// b014746d-0795-4225-bcb6-27adc4885ee3
            /// </summary>
            public static Guid Stirrup = new Guid("B014746D-0795-4225-BCB6-27ADC4885EE3");

            /// <summary>
            /// Element type for stirrup longitudinal reinforcement
            /// e43a30cc-a485-47f7-bfc7-40668f9fc409
            /// </summary>
            public static Guid StirrupLongReinforcement = new Guid("E43A30CC-A485-47f7-BFC7-40668F9FC409");

            /// <summary>
            /// Element type for mesh cage
            /// f4934101-2c40-4ff7-ad33-edb35ce88e1b
            /// </summary>
            public static Guid Mesh_cage = new Guid("F4934101-2C40-4ff7-AD33-EDB35CE88E1B");
            
            /// <summary>
            /// Element type for secondary free bent mesh
            /// A124EB9C-EC60-4055-B0C0-3D65804A6522
            /// </summary>
            public static Guid SecondaryFreeBentMesh = new Guid("A124EB9C-EC60-4055-B0C0-3D65804A6522");

            /// <summary>
            /// Element type for bent mesh
            /// 215C6A74-9B36-44b2-97CA-1583A9DC1379
            /// </summary>
            public static Guid BentMesh = new Guid("215C6A74-9B36-44b2-97CA-1583A9DC1379");

            /// <summary>
            /// Element type for AWM mesh
            /// 2CB94B95-FBDA-46fe-9A02-8AD68CCB953F
            /// </summary>
            public static Guid AWMMesh = new Guid("2CB94B95-FBDA-46fe-9A02-8AD68CCB953F");

            /// <summary>
            /// Element type for stirrup cage
            /// 42e22451-9353-426b-a1da-598109d8c464
            /// </summary>
            public static Guid StirrupCage = new Guid("42E22451-9353-426b-A1DA-598109D8C464");

            #endregion

            #region Reinforcement types
            /// <summary>
            /// Non-Elementbound reinforcement type
            /// </summary>
            public struct Reinforcements
            {
                /// <summary>
                /// Element type for undefined bar reinforcement
                /// </summary>
                public static Guid UndefinedBars = new Guid("30114B52-BC05-47C1-80B5-C7D5485D5830");
                /// <summary>
                /// Element type for horizontal bar reinforcement
                /// </summary>
                public static Guid LongitudinalBars = new Guid("FF2C1697-7CE8-4335-B4D9-3055A4071581");
                /// <summary>
                /// Element type for vertical bar reinforcement
                /// </summary>
                public static Guid CrossBars = new Guid("853E990F-BA19-4165-8CA1-D654826697BA");
                /// <summary>
                /// Element type for secondary bar reinforcement
                /// </summary>
                public static Guid SecondaryBars = new Guid("F91752B8-00E4-45D6-B98F-528ADE4E9497");
                /// <summary>
                /// Element type for trimming (edge-, corner) bar reinforcement
                /// </summary>
                public static Guid TrimmingBars = new Guid("CDF314D5-75D8-4C3A-96F4-DFC4AAF09E49");
                /// <summary>
                /// Element type for transport bar reinforcement
                /// </summary>
                public static Guid TransportBars = new Guid("28330D19-C24A-4908-896D-04FE35766BC6");
                /// <summary>
                /// Element type for web bar reinforcement
                /// </summary>
                public static Guid WebBars = new Guid("6236293A-358D-4772-AB70-EB28CB8F90E4");
                /// <summary>
                /// Element type for connection bar reinforcement
                /// </summary>
                public static Guid ConnectionBars = new Guid("03FB7B43-989E-4495-B267-F36FA223B69E");
                /// <summary>
                /// Element type for lifting bolts
                /// </summary>
                public static Guid LiftingBolts = new Guid("5F2B6C65-DC3A-47AF-BCDF-9B1D4146DD4C");

                #region Reinforcement types used in wooden elements
                /// <summary>
                /// Element type for secondary stirrups
                /// </summary>
                public static Guid SecondaryStirrups = new Guid("B96668E8-6872-408A-81A0-E0030129FE3A");
                /// <summary>
                /// Element type for L-connection bars reinforcement
                /// </summary>
                public static Guid L_connectionBars = new Guid("38ADE26F-809A-451E-A233-6FFF3D342435");

                #region MWS element
                /// <summary>
                /// Element type for longitudinal stirrups
                /// </summary>
                public static Guid StirrupLongitudinalBars = new Guid("94F05900-BF16-4504-9945-492C4B08F2D4");

                /// <summary>
                /// Element type for loose longitudinal bars
                /// </summary>
                public static Guid MWSLongitudinalBars = new Guid("01D06BCF-BF77-46EB-91F6-6F04BE9E211A");

                /// <summary>
                /// Element type for loose cross bars
                /// </summary>
                public static Guid MWSCrossBars = new Guid("816AECAD-3947-443F-905E-2514E07D4F98");

                /// <summary>
                /// Element type for loose secondary bars
                /// </summary>
                public static Guid MWSSecondaryBars = new Guid("2904A5B8-27C6-4EE8-BCBA-CC95209373C7");

                /// <summary>
                /// Element type for loose edge bars
                /// </summary>
                public static Guid MWSLooseBars = new Guid("2E28D328-F183-4A0F-AC5C-C2AA5E120EA4");

                /// <summary>
                /// Element type for assembly bars
                /// </summary>
                public static Guid MWSAssemblyBars = new Guid("3A14532A-BDD7-4038-B517-22BDDA0E220E");

                /// <summary>
                /// Element type for stirrups on secondary surface
                /// </summary>
                public static Guid MWSSecondaryStirrups = new Guid("80EE3574-7017-470F-BF30-11D9829EF31F");

                /// <summary>
                /// Element type for longitudinal bars on secondary surface
                /// </summary>
                public static Guid MWSStirrupLongitudinalBars = new Guid("BF2E5652-07FD-4496-B604-A9B064A1C992");

                /// <summary>
                /// Element type for already transferred MWS bars
                /// </summary>
                public static Guid AlreadyTransfered = new Guid("C02CBCC1-C1A8-406F-99C0-57179FD475D8");

                /// <summary>
                /// Element type for loose longitudinal bars on secondary surface
                /// </summary>
                public static Guid MWSStirrupLongitudinalLooseBars = new Guid("BF8FFAF2-3ED5-44A6-AA02-F2FD20CE6859");

                #endregion

                #region FEHR element
                /// <summary>
                /// Element type for loose longitudinal bars on FEHR stirrup surface
                /// </summary>
                public static Guid FEHRStirrupLongitudinalBars = new Guid("506FFB41-1128-48EF-B541-7415C9309045");
                /// <summary>
                /// Element type for loose stirrups on FEHR stirrup surface
                /// </summary>
                public static Guid FEHRStirrups = new Guid("244E10CC-F0B5-4F1C-B6D0-93EA93B4D5E9");
                #endregion

                #region FF element
                /// <summary>
                /// Element type for loose longitudinal bars on FF
                /// </summary>
                public static Guid FFStirrupLongitudinalBars = new Guid("B068350F-BB92-44D0-B5A3-FE1A2539BDED");

                /// <summary>
                /// Element type for loose stirrups on FF
                /// </summary>
                public static Guid FFStirrups = new Guid("3D331E81-1BBA-4009-804F-6C4C210F431C");
                #endregion

                /// <summary>
                /// Element type for loose longitudinal bars on rib
                /// </summary>
                public static Guid MWSBulkLongitudinalBars = new Guid("33B2E4E2-D815-4070-BD64-8D18B8A64ED9");

                /// <summary>
                /// Element type for loose cross bars on rib
                /// </summary>
                public static Guid MWSBulkCrossBars = new Guid("3F67AC3B-0B9C-4D8F-90CC-89D9933F38B4");

                /// <summary>
                /// Element type for loose Edge Bars
                /// </summary>
                public static Guid EdgeBars = new Guid("182F527C-86E0-4412-B3BB-C44C9CC7D3DE");
                
                #region GFRP element
                /// <summary>
                /// Element type for GFRP Links
                /// </summary>
                public static Guid GrpEbtBuegel = new Guid("0C46D05F-C3A0-47c8-8562-3DEAE8C258DE");

                /// <summary>
                /// Element type for GFRP longitudinal rebars
                /// </summary>
                public static Guid GrpEbtLaengsEisen = new Guid("8A07177D-5A3B-427d-96AB-165806BE6135");
                #endregion

                #region Loose Longitudinal bars
                /// <summary>
                /// Element type for MWS loose longitudinal bars
                /// </summary>
                public static Guid MWSLooseLongitudinalBars = new Guid("8131BB82-242B-4213-82BF-6F4FD788EADB");

                /// <summary>
                /// Element type for MWS loose cross bars
                /// </summary>
                public static Guid MWSLooseCrossBars = new Guid("59B99EA5-9DE3-4878-8889-E814E30FA48C");

                /// <summary>
                /// Element type for MWS loose assembly bars
                /// </summary>
                public static Guid MWSLooseAssembly = new Guid("4B13F541-A7F6-48a5-B9B5-22BFA946F5F0");

                /// <summary>
                /// Element type for MWS loose secondary bars
                /// </summary>
                public static Guid MWSLooseSecondaryBars = new Guid("FDC53C90-9576-4f6a-B446-EDA7C535B8C7");

                /// <summary>
                /// Element type for MWS secondary stirrups loose
                /// </summary>
                public static Guid MWSSecondaryStirrupsLoose = new Guid("05F5AA3A-3A99-4b7f-9EDC-A2182162C1A9");
                #endregion

                #endregion
            }
            #endregion

            #region Mesh types
            /// <summary>
            /// Non-Elementbound mesh type
            /// </summary>
            public struct Meshes
            {
                /// <summary>
                /// Element type for mesh
                /// </summary>
                public static Guid Mesh = new Guid("22B9874C-A718-4818-A893-32C5A0FE7AC3");
                /// <summary>
                /// Element type for undefined mesh
                /// </summary>
                public static Guid UndefinedMesh = new Guid("38A25359-7A1F-4347-A717-EEF2667E48DA");
                /// <summary>
                /// Element type for standard mesh
                /// </summary>
                public static Guid BasicMesh = new Guid("68217971-2984-40c7-8821-C9486E92AF78");
                /// <summary>
                /// Element type for secondary mesh
                /// </summary>
                public static Guid SecondaryMesh = new Guid("D7CB9DA4-AC1E-4676-8EEC-6767F65835EE");
                /// <summary>
                /// Element type for edge mesh
                /// </summary>
                public static Guid EdgeMesh = new Guid("5F473031-5729-4a2e-BFA0-BA54471CD96C");
                /// <summary>
                /// Element type for joint mesh
                /// </summary>
                public static Guid JointMesh = new Guid("5D987494-F154-46e5-95BF-CD1438CD9F36");
            }
            #endregion

            #region Girder types
            /// <summary>
            /// Non-Elementbound girder type
            /// </summary>
            public struct Girders
            {
                /// <summary>
                /// Element type for general girder
                /// </summary>
                public static Guid Girder = new Guid("FCCEC236-CB63-4ffe-BB8C-4E9F3EB769BF");

                /// <summary>
                /// Element type for undefined girder
                /// </summary>
                public static Guid UndefinedGirders = new Guid("A0370B05-ADA4-4774-A2ED-810F05BF1109");
                /// <summary>
                /// Element type for standard girder
                /// </summary>
                public static Guid StandardGirders = new Guid("8E980F45-0C2A-4c11-83A3-FE1A074295F5");
                /// <summary>
                /// Element type for secondary girder
                /// </summary>
                public static Guid SecondaryGirders = new Guid("277BFC99-7A6A-4c8c-983B-9B9273B4BD24");
                /// <summary>
                /// Element type for shear girder
                /// </summary>
                public static Guid ShearGirders = new Guid("91B0A3F0-5CDB-487d-AD9C-26074C1644AD");
                /// <summary>
                /// Element type for trimming girder
                /// </summary>
                public static Guid TrimmingGirders = new Guid("4A15E05C-ABB0-4660-B7DC-29A033E4441E");
                /// <summary>
                /// Element type for edge girder
                /// </summary>
                public static Guid EdgeGirders = new Guid("B41BD9C3-B33F-400c-8D4F-89E093537D5B");
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// OperationType
        /// </summary>
        public struct OperationType
        {
            /// <summary>
            /// StraightCut => Element type for straight cut
            /// </summary>
            public static Guid StraightCut = new Guid("ED85B67C-27EE-4763-BAC8-B8AB47038E02");

            /// <summary>
            /// ExternalCutout => Element type for external cutout
            /// </summary>
            public static Guid ExternalCutout = new Guid("ADB32665-48BF-4605-BE82-FB5512A7F476");

            /// <summary>
            /// InternalCutout => Element type for internal cutout
            /// </summary>
            public static Guid InternalCutout = new Guid("4B0B79D0-372A-4018-A95A-230642F07AD9");

            /// <summary>
            /// WeldingCutout => Element type for welding cutout
            /// </summary>
            public static Guid WeldingCutout = new Guid("CF42589F-1852-4F83-9311-576019305F4B");

            /// <summary>
            /// NotchCutout => Element type for notch cutout
            /// </summary>
            public static Guid NotchCutout = new Guid("5C66A25E-37D5-41EC-98DC-43C1BDF373FB");

            /// <summary>
            /// TangentNotchCutout => Element type for tangent notch cutout
            /// </summary>
            public static Guid TangentNotchCutout = new Guid("DA9E2DF5-E67D-4047-AF8A-808FD72D1BE2");

            /// <summary>
            /// CenteredNotchCutout => Element type for centered notch cutout
            /// </summary>
            public static Guid CenteredNotchCutout = new Guid("D66F2017-0637-4E91-8FA2-6633983024F3");

            /// <summary>
            /// NormalHole => Element type for normal hole
            /// </summary>
            public static Guid NormalHole = new Guid("F7A2294E-D0F8-45F5-B273-4DE526730ED7");

            /// <summary>
            /// TapHole => Element type for tap hole
            /// </summary>
            public static Guid TapHole = new Guid("0009EF02-6023-4C18-9BD4-469DFAD33256");

            /// <summary>
            /// SunkHole => Element type for sunk hole
            /// </summary>
            public static Guid SunkHole = new Guid("E5D96955-2FE7-4B36-BF33-09E79546D459");

            /// <summary>
            /// SlotConvexHole => Element type for convex slot hole
            /// </summary>
            public static Guid SlotConvexHole = new Guid("9809EABE-0AFF-4D8F-8166-B88859EAF91E");

            /// <summary>
            /// SlotConcaveHole => Element type for concave slot hole
            /// </summary>
            public static Guid SlotConcaveHole = new Guid("E1101D60-A1B3-45E8-9B1C-074F8C88748E");

            /// <summary>
            /// SlotFilletedHole => Element type for filleted slot hole
            /// </summary>
            public static Guid SlotFilletedHole = new Guid("10BDC627-8A1A-4F21-88D2-86F3390696DD");

            /// <summary>
            /// SlotSquareHole => Element type for square slot hole
            /// </summary>
            public static Guid SlotSquareHole = new Guid("7AE4DB09-F19C-4C80-972E-50BF45051CFA");

            /// <summary>
            /// CenterHole => Element type for center hole
            /// </summary>
            public static Guid CenterHole = new Guid("E06442B6-7831-4DE2-A78F-992B644AD8D9");

            /// <summary>
            /// LabelMarking => Element type for label marking
            /// </summary>
            public static Guid LabelMarking = new Guid("7AC5D020-FDCD-44D2-B944-48D2119ED350");

            /// <summary>
            /// CurveMarking => Element type for curve marking
            /// </summary>
            public static Guid CurveMarking = new Guid("F7E549DB-6B43-415C-B889-1D61BF504184");

            /// <summary>
            /// SurfaceTreatment => Element type for surface treatment
            /// </summary>
            public static Guid SurfaceTreatment = new Guid("63FE2CC8-11C6-49AE-BB18-2CD200AD696F");

            /// <summary>
            /// BeamCutout => Element type for beam cutout
            /// </summary>
            public static Guid BeamCutout = new Guid("5B50EE64-09C6-414A-9E17-96EEFCFAB4A8");
        }
    }
}
