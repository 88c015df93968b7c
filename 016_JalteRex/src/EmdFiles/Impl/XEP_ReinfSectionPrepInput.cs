using System;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Prepare input data for reinforcement for specif section in model.
    /// </summary>
    internal class XEP_ReinfSectionPrepInput : IXEP_ReinfSectionPrepInput
    {
        /// <summary>
        /// These defaults hold until Prepare runs, and getters called earlier return them.
        /// </summary>
        private int m_sectionID = -1;
        private double m_sectionPos = 0;
        private double m_meberLength = 0;
        private int m_sectionCount = -1;
        private string m_materialName = String.Empty;
        private eSectionType m_sectionType = eSectionType.eBegin;
        private bool m_isCssSAme = false;
        private bool m_isFileModifEnabled = true;

        #region IXEP_ReinfSectionPrepInput interface

        /// <summary>
        /// Main init method.
        /// </summary>
        /// <param name="sectionID">ID of the concrete section.</param>
        /// <param name="crossSectionFile">modeller file.</param>
        /// <param name="matFile">modeller2 file.</param>
        /// <param name="placeFile">info for the sections.</param>
        /// <param name="memberInfo1DFile">info for file member1D.</param>
        /// <param name="enableFileModifications">Determines whether the file should be modified.</param>
        public void Prepare(int sectionID, IXEP_CrossSectionEmdFile crossSectionFile, IXEP_MaterialsEmdFile matFile, 
                            IXEP_PlacesEmdFile placeFile, IXEP_1DMemberInfoEmdFile memberInfo1DFile, bool enableFileModifications)
        {
            // Everything is read once so the getters are plain field reads; the file objects are
            // not kept.
            m_sectionID     = sectionID;
            m_sectionPos    = placeFile.GetSectionPos(sectionID);
            m_materialName  = matFile.GetBaseMaterial("eRsteel");
            m_meberLength   = memberInfo1DFile.GetMemberLength();
            m_sectionCount  = placeFile.GetSectionCount();
            // This must run before the next line, which branches on m_sectionType.
            m_sectionType   = RecognizeSectionType(sectionID, placeFile);
            m_isCssSAme     = ICssSameOnSurrounding(sectionID, m_sectionType, crossSectionFile, memberInfo1DFile);
            m_isFileModifEnabled = enableFileModifications;
        }


        /// <summary>
        /// Return base material.
        /// </summary>
        /// <returns>material name</returns>
        public string GetBaseMaterial()
        {
            return m_materialName;
        }


        /// <summary>
        /// Return member length.
        /// </summary>
        /// <returns>member length</returns>
        public double GetMemberLength()
        {
            return m_meberLength;
        }


        /// <summary>
        /// Return section count.
        /// </summary>
        /// <returns>section   count</returns>
        public int GetSectionCount()
        {
            return m_sectionCount;
        }


        /// <summary>
        /// Return section ID.
        /// </summary>
        /// <returns>section id</returns>
        public int GetSectionID()
        {
            return m_sectionID;
        }


        /// <summary>
        /// Return section pos.
        /// </summary>
        /// <returns>section pos</returns>
        public double GetSectionPos()
        {
            return m_sectionPos;
        }


        /// <summary>
        /// Return section type. (Sadly does not cover situation with overlaying sections...)
        /// </summary>
        /// <returns>section type</returns>
        public eSectionType GetSectionType()
        {
            return m_sectionType;
        }


        /// <summary>
        /// Return true, when CSS is same on surrounding sections. Assumes section type. 
        /// Also assumes that when surrouding sections is different, return false.
        /// </summary>
        /// <returns>same front &amp; back</returns>
        public bool IsCssTypeSameOnSurrounding()
        {
            return m_isCssSAme;
        }

        /// <summary>
        /// Determines whether the file should be modified.
        /// </summary>
        public bool IsFileModifEnabled()
        {
            return m_isFileModifEnabled;
        }

        #endregion


        /// <summary>
        /// RecognizeSectionType.
        /// </summary>
        /// <param name="sectionID">sectionID</param>
        /// <param name="placeFile">placeFile</param>
        /// <returns>section type</returns>
        private eSectionType RecognizeSectionType(int sectionID, IXEP_PlacesEmdFile placeFile)
        {
            // Section 0 is the member start and the last index is the end. An interior section
            // whose successor has the same position is the left one of a coincident pair;
            // otherwise it is the right one. Example: positions 0, 2.5, 2.5, 5 for IDs 0 to 3 give
            // eLeft for ID 1, eRight for ID 2 and eEnd for ID 3. The sectionID + 1 lookup is only
            // reached for IDs below the last.
            if (sectionID == 0)
            {
                return eSectionType.eBegin;
            }
            else if (sectionID == (placeFile.GetSectionCount() - 1))
            {
                return eSectionType.eEnd;
            }
            else if (placeFile.GetSectionPos(sectionID) == placeFile.GetSectionPos(sectionID + 1))
            {
                return eSectionType.eLeft;
            }
            else
            {
                return eSectionType.eRight;
            }
        }


        /// <summary>
        /// ICssSameOnSurrounding.
        /// </summary>
        /// <param name="sectionID">sectionID</param>
        /// <param name="sectionType">sectionType</param>
        /// <param name="crossSectionFile">crossSectionFile</param>
        /// <param name="memberInfo1DFile">memberInfo1DFile</param>
        /// <returns>assumes res</returns>
        private bool ICssSameOnSurrounding(int sectionID, eSectionType sectionType, IXEP_CrossSectionEmdFile crossSectionFile, IXEP_1DMemberInfoEmdFile memberInfo1DFile)
        {
            // A prismatic member counts as the same everywhere, and no cross-section document is
            // loaded.
            if (memberInfo1DFile.IsPrismatic())
            {
                return true; // special situation
            }

            int surSecID = -1;

            switch (sectionType)
            {
                // The ends have no coincident partner to compare with.
                case eSectionType.eBegin:
                case eSectionType.eEnd:
                    return true;

                // The partner shares the position: the next ID for a left section, the previous ID
                // for a right one.
                case eSectionType.eLeft:
                    surSecID = sectionID + 1;
                    break;
                case eSectionType.eRight:
                    surSecID = sectionID - 1;
                    break;
                default:
                    break;
            }

            // The neighbour is loaded first and the own section last, so crossSectionFile stays
            // prepared for sectionID after Prepare returns. Swapping the two calls would leave it
            // on the neighbour.
            crossSectionFile.PrepareDocument(surSecID);
            int surFormCode = crossSectionFile.GetFormCode();

            crossSectionFile.PrepareDocument(sectionID);
            int formCode = crossSectionFile.GetFormCode();

            // Only the form codes are compared; other cross-section data plays no part.
            return (formCode == surFormCode);
        }
    }
}
