using System.Collections.Generic;
using System.Windows;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.ResTrans;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdFiles.Interface;
using XEP_SectionCheckInterfaces.Extensions;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Helpers
{
    /// <summary>
    /// Класс-помощник при распознавании параметров сечения Железобетонного эл-та
    /// </summary>
    public class XEP_RecognizeHelper
    {
        #region Public Static Methods

        /// <summary>
        /// Метод получения строкового типа Х.Элемента для Эмдки из параметра
        /// </summary>
        /// <param name="memberType">Тип Х.Элемента</param>
        /// <returns>Строковой тип Х.Элемента для Эмдки</returns>
        public static string GetMemberTypeEmdString(XEP_eMemberType memberType)
        {
            // eGeneral is written to the file with the same string as eBeam, so the string alone
            // cannot tell them apart.
            switch (memberType)
            {
                case XEP_eMemberType.eBeam:
                case XEP_eMemberType.eRib:
                    return "Beam";

                case XEP_eMemberType.eColumn:
                    return "Column";

                case XEP_eMemberType.eBeamAsSlab:
                    return "BeamSlab";
            }

            // Any other member type throws; the return after it only satisfies the compiler.
            XEP_Exceptions.Throw<System.NotImplementedException>(ResTrans.Language.MEMBER_TYPE_TO_EMDSTRING);
            return string.Empty;
        }

        /// <summary>
        /// Метод получения целочисленного значения типа Х.Элемента из параметра
        /// </summary>
        /// <param name="memberType">Тип Х.Элемента</param>
        /// <returns>Целочисленное описание типа Х.Элемента</returns>
        public static int GetMemberType(XEP_eMemberType memberType)
        {
            // Codes are distinct powers of two: 1, 2, 4, 128.
            switch (memberType)
            {
                case XEP_eMemberType.eBeam:
                    return 1;

                case XEP_eMemberType.eColumn:
                    return 2;

                case XEP_eMemberType.eRib:
                    return 4;

                case XEP_eMemberType.eBeamAsSlab:
                    return 128;
            }

            // An unmapped member type throws; the returned 1 is not reached when the throw
            // happens.
            XEP_Exceptions.Throw<System.NotImplementedException>(ResTrans.Language.MEMBER_TYPE_TO_INT);
            return 1;
        }

        /// <summary>
        /// Метод получения описания типа Х.Эл-та из массива данных Эмдки
        /// </summary>
        /// <param name="emdDir">Данные Эмдки</param>
        /// <returns>Тип Х.Эл-та</returns>
        public static XEP_eMemberType RecognizeMemberType(IXEP_EmdDirectory emdDir)
        {
            // The integer stored in the setup file is turned back into the enum through the
            // extension method.
            int memberTypeFromEmdDir = emdDir.MemberDataFromSetupFile.GetMemberType();
            return memberTypeFromEmdDir.GetMemberTypeFromInt();
        }

        /// <summary>
        /// Метод заполнение позиций контейнера позиций тычков хомутов Железобетонного элемента
        /// </summary>
        /// <param name="emdDir">Данные Эмдки</param>
        /// <param name="positions">Контейнер позиций тычков Хомутов</param>
        /// <returns>True - если операция выполнена</returns>
        public static bool FillStirrupsPositions(IXEP_EmdDirectory emdDir, IXEP_StirrupPositions positions)
        {
            // Before the application has started, the reinforcement file is not read and false is
            // returned, so callers may retry later.
            if (!emdDir.IsApplicationPreStart)
            {
                var points = new List<List<Point>>();
                IXEP_StirrupZoneIO stirrupZone = emdDir.ReinforcementFile.GetStirrupZoneIO();
                // Each stirrup shape becomes its own point list and keeps its order, so one shape
                // forms one branch.
                foreach (var pointSet in stirrupZone.Shapes)
                {
                    var set = new List<Point>();
                    foreach (var pnt in pointSet)
                    {
                        set.Add(pnt);
                    }
                    points.Add(set);
                }
                // Old zones are cleared before new branches are built, so repeated calls do not
                // add up.
                positions.Items.Clear();

                //fill info about branches
                positions.PrepareBranchesFromPoints(0, points);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Метод заполнения позиций котейнера позиций точек Железобетонного элемента
        /// </summary>
        /// <param name="emdDir">Данные Эмдки</param>
        /// <param name="positions">Котейнер позиций точек Железобетонного элемента</param>
        public static void FillBarsPositions(IXEP_EmdDirectory emdDir, IXEP_BarPositions positions)
        {
            // Before start the bar positions are left as they were and nothing is reported back.
            if (!emdDir.IsApplicationPreStart)
            {
                var points = new List<List<Point>>();
                var pointsOnBarLayer = new List<Point>();

                // -1 is passed through to GetBars as it stands.
                var barsIO = emdDir.ReinforcementFile.GetBars(-1);
                foreach (var barIo in barsIO)
                {
                    pointsOnBarLayer.Add(new Point(barIo.X, barIo.Y));
                }
                // All bars are put into one layer, whatever their real grouping.
                points.Add(pointsOnBarLayer);
                positions.CreateFrom(points);
            }
        }

        /// <summary>
        /// Метод получения типа покрытия Х.Эл-та из числового представления
        /// </summary>
        /// <param name="coverTypeInt">Числовое представление</param>
        /// <returns>Тип покрытия Х.Эл-та</returns>
        public static XEP_eTypeOfCover GetCoverTypeFromInt(int coverTypeInt)
        {
            // 0 means cover to the bar axes and 1 cover to the outer side of the bars;
            // GetIntFromCoverType is the inverse and both must change together.
            switch (coverTypeInt)
            {
                case 0:
                    return XEP_eTypeOfCover.eAuto;

                case 1:
                    return XEP_eTypeOfCover.eUser;
            }

            // Other integers throw; the return after it only satisfies the compiler.
            XEP_Exceptions.Throw<System.NotImplementedException>(ResTrans.Language.INT_TO_COVER_TYPE);

            return XEP_eTypeOfCover.eUser;
        }

        /// <summary>
        /// Метод получения числового типа покрытия Х.Эл-та из соответсвующего типа Х.Эл-та
        /// </summary>
        /// <param name="coverType">Тип покрытия Х.Эл-та</param>
        /// <returns>Числовое представление типа покрытия Х.Эл-та</returns>
        public static int GetIntFromCoverType(XEP_eTypeOfCover coverType)
        {
            switch (coverType)
            {
                case XEP_eTypeOfCover.eAuto:
                    return 0;

                case XEP_eTypeOfCover.eUser:
                    return 1;
            }

            // An unmapped cover type throws; 1 is only the fallback the compiler needs.
            XEP_Exceptions.Throw<System.NotImplementedException>(ResTrans.Language.COVER_TYPE_TO_INT);
            return 1;
        }

        #endregion Public Static Methods
    }
}
