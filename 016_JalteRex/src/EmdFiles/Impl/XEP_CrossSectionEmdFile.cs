/*
 * Reads and writes the cross-section part of an EMD document held by the base class, whose root
 * element name is given as "CrossSection". The save methods turn points or key/value pairs into
 * data objects through XEP_EmdFactory and write the resulting element under the root or under its
 * Component element. Most read methods first find the active cross-section through
 * GetCorrectSectionCSSelem, which uses the section ID stored by PrepareDocument, so
 * PrepareDocument should run first or the lookup compares section IDs against -1. GetShapes and
 * GetConStages walk the same Component elements in the same order, so their results line up index
 * by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using JalteRex.EmdFiles.Interface;
using JalteRex.EmdData.Interface;
using PrideLor.ParseHelp;
using JalteRex.Infrastructure;
using JalteRex.General.Interface;
using PrideLor.Exceptions;

using Tortetra.Win32.IO;

using JalteRex.EmdData.Inputs.Abstract;

namespace JalteRex.EmdFiles.Impl
{
	/// <summary>
	/// Implements IXEP_CrossSectionEmdFile interface
	/// </summary>
	internal class XEP_CrossSectionEmdFile : XEP_BaseEmdFile, IXEP_CrossSectionEmdFile
	{
		#region private variables
		/// <summary>
		/// Section ID used to pick the Section element; it stays -1 until PrepareDocument stores a
		/// value.
		/// </summary>
		private int m_sectionID = -1;
		#endregion private variables

		/// <summary>
		/// Only constructor.
		/// </summary>
		public XEP_CrossSectionEmdFile()
			: base("CrossSection")
		{
		}

		/// <inheritdoc />
		public void PrepareDocument(int sectionID)
		{
			m_sectionID = sectionID;
		}

		/// <inheritdoc />
		public void SaveGeometry(List<KeyValuePair<string, string>> items)
		{
			IXEP_EmdGeometryData data = XEP_EmdFactory.CreateEmdGeometryData();
			data.CreateFrom(items);
			SaveElement(DocumentRoot, data.CreateEmdElement(), "Geometry");
		}

		/// <inheritdoc />
		public void SaveShape(List<Point> points)
		{
			IXEP_EmdShapeData data = XEP_EmdFactory.CreateEmdShapeData();
			data.CreateFrom(points);
			// Unlike Geometry and Fibres, which go directly under the root, the shape is saved
			// inside the root's Component element.
			SaveElement(GetElement(DocumentRoot, "Component"), data.CreateEmdElement(), "Shape");
		}

		/// <inheritdoc />
		public void SaveFibres(List<Point> fibres)
		{
			IXEP_EmdFibresData data = XEP_EmdFactory.CreateEmdFibresData();
			data.CreateFrom(fibres);
			SaveElement(DocumentRoot, data.CreateEmdElement(), "Fibres");
		}

		/// <inheritdoc />
		public List<Point> GetShape()
		{
			// Reads from the root's Component directly rather than from the section chosen by
			// m_sectionID, which matches where SaveShape writes.
			IXEP_EmdElement domCompElem = GetElement(DocumentRoot, "Component");
			IXEP_EmdElement domShapeElem = GetElement(domCompElem, "Shape");

			IXEP_EmdShapeData shapeData = XEP_EmdFactory.CreateEmdShapeData();

			// The Shape element's structure is checked before it is parsed into points.
			shapeData.CheckElemStructure(domShapeElem, "CrossSection.emd");

			shapeData.CreateFromEmdElement(domShapeElem);

			return shapeData.Create();
		}

		/// <inheritdoc />
		public int GetFormCode()
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();
			IXEP_EmdElement domGeometryElem = GetElement(domCSSelem, "Geometry");

			return domGeometryElem.GetAttribute("FormCode").GetIntValue();
		}

		/// <inheritdoc />
		public double GetWidth()
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();
			IXEP_EmdElement domGeometryElem = GetElement(domCSSelem, "Geometry");

			return domGeometryElem.GetAttribute("B").GetDoubleValue();
		}

		/// <inheritdoc />
		public double GetHeight()
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();
			IXEP_EmdElement domGeometryElem = GetElement(domCSSelem, "Geometry");

			return domGeometryElem.GetAttribute("H").GetDoubleValue();
		}

		/// <inheritdoc />
		public double GetGeometryAttribute(string key)
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();
			IXEP_EmdElement domGeometryElem = GetElement(domCSSelem, "Geometry");

			// The null-conditional chain makes a missing Geometry element or key attribute return
			// 0 instead of throwing.
			double? outEDind = domGeometryElem?.GetAttribute(key)?.GetDoubleValue();

			return (outEDind == null) ? 0 : outEDind.Value;
		}

		/// <inheritdoc />
		public bool GetIsPhased()
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();
			IXEP_EmdElement domIsPhasedElem = GetElement(domCSSelem, "IsPhased");

			// Any nonzero integer counts as phased; for example 2 gives true and 0 gives false.
			return domIsPhasedElem.GetAttribute("NoNameAttribut").GetIntValue() == 0 ? false : true;
		}

		/// <inheritdoc />
		public IXEP_ShapesIO GetShapes()
		{
			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();

			return GetShapeFromComponent(GetElements(domCSSelem, "Component"));
		}

		/// <summary>
		/// Create shape in- output from component elemnt
		/// </summary>
		/// <param name="domCompElems">found component elements</param>
		/// <returns>Shape in-output</returns>
		private IXEP_ShapesIO GetShapeFromComponent(List<IXEP_EmdElement> domCompElems)
		{
			IXEP_ShapesIO shapes = XEP_EmdFactory.CreateShapesIO();

			foreach (var domCompElem in domCompElems)
			{
				IXEP_ShapeIO shape = XEP_EmdFactory.CreateShapeIO();

				IXEP_EmdElement domShapeElem = GetElement(domCompElem, "Shape");
				IXEP_EmdElement domCharElem = GetElement(domCompElem, "Chars");

				shape.RefMaterial = domCompElem.GetAttribute("@Material").Value;

				int cs;

				// A missing or non-integer ConStageNo falls back to stage 0, because TryParse
				// returns false for null.
				if(!Int32.TryParse(domCompElem.GetAttribute("ConStageNo")?.Value, out cs))
				{
					cs = 0;
				}

				shape.ConStageNo = cs;

				string age = domCompElem.GetAttribute("Age")?.Value;
				// Age is optional: null or empty gives 0, "28" gives 28, and a parsed value of
				// Double.MaxValue is also reset to 0 below.
				double value = (string.IsNullOrEmpty(age)) ? 0 : age.GetDouble();
				if (value == Double.MaxValue)
				{
					value = 0;
				}

				shape.AgeOfConcreteInStage = value;

				IXEP_EmdShapeData shapeData = XEP_EmdFactory.CreateEmdShapeData();

				shapeData.CheckElemStructure(domShapeElem, "CrossSection.emd");

				shapeData.CreateFromEmdElement(domShapeElem);

				shape.Shape = shapeData.Create();

				IXEP_EmdCharsData charData = XEP_EmdFactory.CreateEmdCharsData();
				charData.CreateFromEmdElement(domCharElem);

				// The offsets and alpha are copied one field at a time from the parsed Chars
				// element.
				shape.dy = charData.dy;
				shape.dz = charData.dz;
				shape.cYUCS = charData.cYUCS;
				shape.cZUCS = charData.cZUCS;
				shape.alpha = charData.alpha;

				shapes.Shapes.Add(shape);
			}

			return shapes;
		}

		/// <inheritdoc />
		public IXEP_PresenceInStagesIO GetConStages()
		{
			IXEP_PresenceInStagesIO pres = XEP_EmdFactory.CreatePresenceInStagesIO();

			IXEP_EmdElement domCSSelem = GetCorrectSectionCSSelem();

			List<IXEP_EmdElement> domCompElems = GetElements(domCSSelem, "Component");

			foreach (var domCompElem in domCompElems)
			{
				IXEP_EmdPresenceInStagesData data = XEP_EmdFactory.CreateEmdPresenceInStagesData();

				IXEP_EmdElement domPresConStagesElem = GetElement(domCompElem, "PresenceInStages");

				// A component without PresenceInStages still adds an entry built from unfilled
				// data, so ConStages keeps one entry per component.
				if (domPresConStagesElem != null)
				{
					data.CheckElemStructure(domPresConStagesElem, "CrossSection.emd");
					data.CreateFromEmdElement(domPresConStagesElem);
				}

				pres.ConStages.Add(data.Create());
			}

			return pres;
		}

		/// <summary>
		/// Gets correct Section CSS element with matching ID
		/// </summary>
		private IXEP_EmdElement GetCorrectSectionCSSelem()
		{
			// Selects the first Section whose integer ID equals m_sectionID; when no Section
			// matches, the whole root is used as the cross-section container.
			IXEP_EmdElement domSectionElem = GetElements(DocumentRoot, "Section").FirstOrDefault(cs => cs.GetAttribute("ID").GetIntValue() == m_sectionID);
			if (domSectionElem == null)
			{
				return DocumentRoot;
			}

			// Only the first CrossSection under the matched Section is used, and FirstOrDefault
			// yields null if there is none.
			IXEP_EmdElement domCSSelem =
				GetElements(domSectionElem, "CrossSection").FirstOrDefault();

			return domCSSelem;
		}
	}
}
