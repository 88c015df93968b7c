/*
 * Builds a reinforcement result from a reinforcement file and a member type. It resolves a fresh
 * result object, fills LongReinf with text from the column or beam bar reader, and fills
 * ShearReinf with text from the stirrup reader. The three readers and the result resolver are all
 * supplied through the constructor and only held here.
 */
using System;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using GalnoNo.Abstract.Results;
using PrideLor.Exceptions;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdFiles.Interface;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_ReinforcementReader : IXEP_ReinforcementReader
    {
        private readonly IXEP_Resolver<IXEP_ReinforcementResult> m_resReinforcementResult;
        private readonly IXEP_LongReinfReaderBeam m_readerBeam;
        private readonly IXEP_LongReinfReaderColumn m_readerColumn;
        private readonly IXEP_ShearReinfReader m_readerShear;

        public XEP_ReinforcementReader(IXEP_LongReinfReaderBeam resLongReinfReaderBeam,
            IXEP_LongReinfReaderColumn resLonReinfReaderColumn,
            IXEP_ShearReinfReader readerShear,
            IXEP_Resolver<IXEP_ReinforcementResult> resReinforcementResult)
        {
            m_readerBeam = resLongReinfReaderBeam;
            m_readerColumn = resLonReinfReaderColumn;
            m_readerShear = readerShear;
            m_resReinforcementResult = resReinforcementResult;
        }

        public IXEP_ReinforcementResult Read(IXEP_ReinforcementEmdFile reinforcementFile, XEP_eMemberType memType)
        {
            // A null file is passed to XEP_Exceptions.CheckNull with ArgumentNullException as its
            // type argument before any result is resolved.
            XEP_Exceptions.CheckNull<ArgumentNullException>(reinforcementFile);

            var reinforcementResult = m_resReinforcementResult.Resolve();
            reinforcementResult.LongReinf = ReadLong(reinforcementFile, memType);
            reinforcementResult.ShearReinf = ReadShear(reinforcementFile);

            return reinforcementResult;
        }

        private string ReadLong(IXEP_ReinforcementEmdFile reinforcementFile, XEP_eMemberType memType)
        {
            // Only eColumn uses the column reader; every other member type, not just beams, goes
            // through the beam reader.
            if (memType == XEP_eMemberType.eColumn)
            {
                return m_readerColumn.Read(reinforcementFile.GetBars(-1));
            }
            return m_readerBeam.Read(reinforcementFile.GetBars(-1));
        }

        private string ReadShear(IXEP_ReinforcementEmdFile reinforcementFile)
        {
            // Stirrup zone data goes to the shear reader, which returns an empty string for a null
            // zone or a zone without shapes.
            return m_readerShear.Read(reinforcementFile.GetStirrupZoneIO());
        }
    }
}
