/*
 * Holds fixed GUID keys as static readonly fields in two structs: dbSymbols for profile
 * dimensions, product attributes and free parameters, and ResourcePlanning for resource-planning
 * dataset identifiers. Neither struct has instance fields or methods, so callers refer to the keys
 * by type and field name and compare them as Guid values. Each value is parsed from its string by
 * the Guid constructor when that struct's static fields are initialized, and none can be
 * reassigned afterwards.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Serves only as a named group of keys; creating an instance gives nothing to read. The fields
    /// are static readonly rather than const because C# does not allow a Guid constant, so each key
    /// is built from its string during static initialization. A string the Guid constructor cannot
    /// parse would throw at that point, and the type initializer would then fail for every field of
    /// the struct, not just the one with the bad string.
    /// </summary>
    public struct dbSymbols
    {
        //1.1 Abmessungsdaten (Walzprofile)
        public static readonly System.Guid ProfileHeight = new System.Guid("2c135efb-cfaa-4a37-b049-1a0335707ff2");
        //Höhe der einzelnen Profilwalzlinie
        public static readonly System.Guid ProfileHeight1 = new System.Guid("236EE958-9119-41E8-8366-72CEA63B36C6");
        //Höhe 2 der einzelnen Profilwalzlinie
        public static readonly System.Guid ProfileHeight2 = new System.Guid("FA730801-0229-4785-9ECC-F78C7DF639F8");
        //Kranschienenprofile: Höhe der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileHeight1 = new System.Guid("5CBC60AB-A0DA-4736-A595-354C2D243C69");
        //Kranschienenprofile: Höhe 2 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileHeight2 = new System.Guid("C00D5353-C610-497A-B241-D28C4548661C");
        //Kranschienenprofile: Höhe 3 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileHeight3 = new System.Guid("90348FD6-228B-4C5B-A3ED-80338C1D0BA6");

        //Kranschienenprofile: Breite der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileWidth1 = new System.Guid("56A86FF3-85C3-433A-8DA3-71DF0E7273B4");
        //Kranschienenprofile: Breite 2 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileWidth2 = new System.Guid("537F5B6D-25E5-471E-BE9E-CF983A82A6D1");
        //Kranschienenprofile: Breite 3 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfileWidth3 = new System.Guid("0D74A3DA-FE87-41C8-B562-E8DAE0A5BE52");

        //Kranschienenprofile: ProfileCraneRail_k der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfile_k = new System.Guid("43475115-7C7F-4C6A-A2E1-D67F0D059149");
        //Kranschienenprofile: ProfileCraneRail_f1 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfile_f1 = new System.Guid("6E8DD642-A7D8-4250-A5E0-B9E5C749707D");
        //Kranschienenprofile: ProfileCraneRail_f2 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfile_f2 = new System.Guid("C9FF062B-7FB7-4544-8FFD-6E8DB909BD1B");
        //Kranschienenprofile: ProfileCraneRail_f3 der einzelnen Profilwalzlinie
        public static readonly System.Guid CraneProfile_f3 = new System.Guid("3E482998-FC14-4EFC-9BD0-A68683AD23FD");

        //Gesamtbreite des profils
        public static readonly System.Guid ProfileWidth = new System.Guid("EC94C7EE-B810-4012-9E94-CC7ED2A9C4BD");
        //Flanschdicke im Steg
        public static readonly System.Guid ProfileFlangeThck = new System.Guid("a51576ae-ecaa-43c0-b00c-1ae5efaae4f0");
        //Stegdicke in der Mitte des Profils
        public static readonly System.Guid ProfileWebThck = new System.Guid("07453e4a-dacb-40c3-b271-f2b278d7ca6d");
        //Ausrundungsradius
        public static readonly System.Guid ProfileRoundingRad = new System.Guid("df51e064-ee1b-4b5d-bdaa-5b053fd8b8a2");

        //Profils - Berechnungsparamerter Circular
        //Circular Diameter Parameter
        public static readonly System.Guid CircularProfileDiam = new System.Guid("D5E91F99-FF75-4262-B21E-05DEA7BFF340");
        //Circular Thickness Parameter
        public static readonly System.Guid CircularProfileThickness = new System.Guid("AE7EEEEA-8478-4756-B0F7-6F6F90761CFE");

        //Winkel der Flansche-Schrägungsgrad
        public static readonly System.Guid ProfileAngleFlangeSlant_Percent = new System.Guid("DADC65FC-625A-4760-9EDC-EE227D3624D6");
        //Winkel des Stegs-Schrägungsgrad
        public static readonly System.Guid ProfileAngleWebSlant_Percent = new System.Guid("7901B6A7-7D43-4033-80EE-7B43CEFB933E");
        //Breite des Flansches
        public static readonly System.Guid ProfileFlangeWidth = new System.Guid("46065318-8776-4f30-85ff-c7276b094097");
        //Ausrundungsradius Flanschseite
        public static readonly System.Guid ProfileRoundingFlange1 = new System.Guid("4CECE092-FE38-4268-983A-C06C89457E4F");
        /// <summary>
        /// ProfileRoundingFlange2 to ProfileRoundingFlange5 continue the numbered series begun by
        /// ProfileRoundingFlange1, each with its own distinct GUID. A caller must pick the field
        /// whose number matches the radius it wants, since no index or array links them.
        /// </summary>
        public static readonly System.Guid ProfileRoundingFlange2 = new System.Guid("506AF9DF-16D1-469D-9423-4A5EA520D7D5");
        public static readonly System.Guid ProfileRoundingFlange3 = new System.Guid("B9C534AE-D8DD-4C1B-8576-D08006403D63");
        public static readonly System.Guid ProfileRoundingFlange4 = new System.Guid("F3C9CCDA-FD72-4895-A7F5-ADF488A84276");
        public static readonly System.Guid ProfileRoundingFlange5 = new System.Guid("C4638F78-ABEA-456F-AAB6-CC8A810AABCA");
        //Stärke Blech
        public static readonly System.Guid ProfilePlateThickness = new System.Guid("2f893ed4-d152-4a1c-b513-6608a36d56ad");
        //Flaechengewicht Blech
        public static readonly System.Guid ProfilePlateWeight = new System.Guid("8428225d-e932-4a83-ab9f-9f842bcbb164");
        //Oberflansch-Breite
        public static readonly System.Guid ProfileFlangeWidthTop = new System.Guid("8A9184C6-DA33-4F1C-8B34-AA9A6FCF814B");
        //Unterflansch-Breite
        public static readonly System.Guid ProfileFlangeWidthBottom = new System.Guid("763FC3F5-4EE6-45E1-8BE7-795BF85B7CB1");

        //Oberflansch-Stärke:
        public static readonly System.Guid ProfileFlangeThicknessTop = new System.Guid("5D51ACF7-930F-4B4B-A573-CB046EEF574D");
        //Unterflansch-Stärke:
        public static readonly System.Guid ProfileFlangeThicknessBottom = new System.Guid("88A4BBCF-41F3-469E-8C9B-7158EC45CCA1");

        /// <summary>
        /// This field and the three below carry no comment of their own and are known only by their
        /// names, which callers must use exactly as spelled, ProfileDepresionDepth included.
        /// </summary>
        public static readonly System.Guid ProfileLipLength = new System.Guid("D7EE716D-ABCA-40F6-BCDA-266CB4C42CED");
        public static readonly System.Guid ProfileReturnLipWidth = new System.Guid("5111FB98-A0AC-4286-B44E-F845C7645AD2");
        public static readonly System.Guid ProfileAngleUpperFlange = new System.Guid("8379F80D-E368-4A7B-93C4-76FEE216ADF8");
        public static readonly System.Guid ProfileDepresionDepth = new System.Guid("95B5DAD3-6C74-42A2-A93A-C42E00DC9E30");

        /// <summary>
        /// ProfileSVC, ProfileEVC, ProfileFAB and ProfileEPW are separate keys whose meaning the
        /// code does not state; they are identified by name and value only.
        /// </summary>
        public static readonly System.Guid ProfileSVC = new System.Guid("9c9f916d-8dd1-4ae0-85c9-c3814ca2dd7a");
        public static readonly System.Guid ProfileEVC = new System.Guid("09bd8f62-44e2-4cb3-b8fb-15f5d63db1c3");
        public static readonly System.Guid ProfileFAB = new System.Guid("598147A2-E8FB-4CAA-AF50-FA7BDFE7DB8C");
        public static readonly System.Guid ProfileEPW = new System.Guid("5292b877-0a20-41f6-a030-933e10b22908");

        //1.2 Attribute (Produkte)
        public static readonly System.Guid PaintSurface = new System.Guid("87fd6e58-8886-443c-b9b9-a2c2cf3d4da7");
        /// <summary>
        /// These product attribute keys sit alongside PaintSurface in the 1.2 group. The three
        /// weight keys below (trading, normal and theoretical) are distinct values, so code that
        /// looks up one weight will not match the others.
        /// </summary>
        public static readonly System.Guid SurfaceSection = new System.Guid("a7ba1c23-9271-4218-991c-9fecacb03bb7");
        public static readonly System.Guid TradingWeight = new System.Guid("3becbcbf-b941-47b3-85c1-895064fe6048");
        public static readonly System.Guid NormalWeight = new System.Guid("9f27021b-00bb-4dd6-9957-80ec6660cbd8");
        public static readonly System.Guid TheoreticalWeight = new System.Guid("563dc364-c7dc-4ab0-975e-bd3469560745");
        /// <summary>
        /// RoundingFlange has a different GUID from ProfileRoundingFlange1 to
        /// ProfileRoundingFlange5 in the 1.1 group, so it is a separate key even though the names
        /// overlap.
        /// </summary>
        public static readonly System.Guid RoundingFlange = new System.Guid("AB838C8E-5E03-4EBC-8894-00DF73305C94");
        public static readonly System.Guid SpecificWeight = new System.Guid("1d67c2dc-bb67-4349-bd76-230b57e6c4d6");
        /// <summary>
        /// Guid parsing ignores letter case, so literals such as this one, which mix upper- and
        /// lower-case hex, give ordinary values. Equality between Guids compares the parsed 128-bit
        /// value, never the source text.
        /// </summary>
        public static readonly System.Guid ArticleNumber = new System.Guid("50EFEEAF-B390-4cf9-8EDA-0B5A114077E3");

		//Retourware
		public static readonly System.Guid IsReturnGood = new System.Guid("CBD185E4-0B21-4291-9645-83D4AFE57D22");

        //1.3 neutrale/freie Attribute
        //Parameter 1 (Einheit - unit)
        public static readonly System.Guid Parameter1Unit = new System.Guid("CF7C6A7C-0103-4954-8473-0DCCCDB012F7");
        //Parameter 1 (Name)
        public static readonly System.Guid Parameter1Name = new System.Guid("E0136FE4-3855-4df3-BD82-85A1DC7A6CF0");
        //Parameter 2 (Einheit - unit)
        public static readonly System.Guid Parameter2Unit = new System.Guid("65C1F39C-2630-4160-9CB3-62C7416FA3B5");
        //Parameter 2 (Name)
        public static readonly System.Guid Parameter2Name = new System.Guid("FCE8B7F6-9403-4e74-87E0-4DF66BB23020");
        //Parameter 3 (Einheit - unit)
        public static readonly System.Guid Parameter3Unit = new System.Guid("AE32EC32-B65C-439f-B41D-9C39F0DAECF1");
        //Parameter 3 (Name)
        public static readonly System.Guid Parameter3Name = new System.Guid("CA497E8C-3CD7-4dc0-BE4D-596DA1674ED4");

        //Formel für Gewichtsberechung
        public static readonly System.Guid WeightFormula = new System.Guid("527AEA42-C7BE-4047-8DCF-BEFF1D5FE5FA");

        //Quantity Unit (is valid for Customer every Quantity unit are valid)
        public static readonly System.Guid QuantityUnit = new System.Guid("DE64A486-E7B1-4d5a-BA37-75DE0E1AF5FA");
    }

    /// <summary>
    /// struct containing the DS GUIDs of the Resource Planning Module
    /// </summary>
    public struct ResourcePlanning
    {
        // datasetContracts
        public static readonly System.Guid PlanningLevel = new System.Guid("E6F18B0F-9469-4759-A81C-4755E0F869D6");
        /// <summary>
        /// TaskGroup, Task and Milestone belong with PlanningLevel under the datasetContracts
        /// heading. The extra spaces before the equals signs are only alignment and do not change
        /// the values.
        /// </summary>
        public static readonly System.Guid TaskGroup     = new System.Guid("28F2AF9D-9D46-46C7-B719-32A82342A6CC");
        public static readonly System.Guid Task          = new System.Guid("112F6D5E-046C-4233-A715-86DEADBF0786");
        public static readonly System.Guid Milestone     = new System.Guid("5A3B8C87-67A8-485C-A940-3E2127E3049D");
        // datasetContractsAssignment
        public static readonly System.Guid CalendarCompany  = new System.Guid("0B4854EB-8393-43B7-BB0C-5BEF833B112B");
        /// <summary>
        /// CalendarResource, Team, Employee and Template continue the datasetContractsAssignment
        /// group started by CalendarCompany. They are keys in the same struct, so callers tell the
        /// two groups apart only by the comments above them, not by any type.
        /// </summary>
        public static readonly System.Guid CalendarResource = new System.Guid("40313FC0-47AE-4F7C-82A8-D6B4F25951B3");
        public static readonly System.Guid Team             = new System.Guid("B1B1A63D-6B0C-40B7-AD7D-E40D5EC0264F");
        public static readonly System.Guid Employee         = new System.Guid("4E90009A-C86A-4850-9896-A2E9A79C8380");
        public static readonly System.Guid Template         = new System.Guid("6DEABECE-5FF1-485F-9115-618FEFC6DE6D");
    }
}
