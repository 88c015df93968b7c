/*
 * Loads the XML file named by the first argument and builds a calculation from its variables,
 * plus, when a non-empty Styles node exists, its visual components and norm reference settings. It
 * then parses the Code text against that calculation. On success it draws the result, writes each
 * entry of Context.MF.Pars to a numbered .wmf file, lists those files under Output, and saves the
 * XML back over the input.
 */
using System;

using Equations4;

namespace Renderer
{
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			TMasterCLC CLC = new TMasterCLC();
			Parser.TParser P = new Parser.TParser(new Parser.TLexer());
			TVCSet.DefaultDrawStyle = eDrawStyle.dsFilled;

			System.Xml.XmlDocument Doc = new System.Xml.XmlDocument();
			Doc.Load(args[0]);
			// Old output entries are removed so the saved document lists only this run's files.
			var OutNode = Doc["Root"]["Output"];
			while (OutNode.HasChildNodes)
				OutNode.RemoveChild(OutNode.FirstChild);
			// Every child is read as a variable, so a comment node here also reaches the exception
			// in ReadVariable.
			foreach (System.Xml.XmlNode N in Doc["Root"]["Calculation"]["Variables"].ChildNodes)
			{
				CLC.ParentCalc.Variables.AddVariable(ReadVariable(N));
			}
			var StylesNode = Doc["Root"]["Calculation"]["Styles"];
			// Components and norm settings are built with the user styles, so they are read only
			// inside this branch.
			if (StylesNode != null && StylesNode.HasChildNodes)
			{
				var UserStyles = new TUserStyles();
				UserStyles.LoadFromXML(StylesNode);
				var VisualComponents = Doc["Root"]["Calculation"]["VisualComponents"];
				if (VisualComponents != null)
				{
					foreach (System.Xml.XmlNode VisualComponentNode in VisualComponents.ChildNodes)
						AddVisualComponent(CLC.ParentCalc.VisualComponents, VisualComponentNode, UserStyles);
				}
				var NormRefNode = Doc["Root"]["Calculation"]["NormRef"];
				if (NormRefNode != null)
					CLC.ParentCalc.NormRefSettings = new TNormRefSettings(NormRefNode, UserStyles);
			}
			ControlsLibrary.ExtendedTextBox MyCode = new ControlsLibrary.ExtendedTextBox() { Text = Doc["Root"]["Code"].InnerText };
			if (P.Parse(MyCode, CLC, true, true))
			{
				CLC.Draw(0, 0);
				var Dir = Doc["Root"]["Output"].Attributes["Dir"].Value;
				for (int i = 0; i < CLC.Context.MF.Pars.Count; i++)
				{
					// The directory is prefixed directly, so with Dir "out/" and i = 3 the name is
					// "out/003.wmf".
					string FirlName = Dir + i.ToString("000") + ".wmf";
					MetaFiles.SaveToFile(CLC.Context.MF.Pars[i].GetMF(), FirlName);
					Doc["Root"]["Output"].AppendChild(Doc.CreateElement("MF")).InnerText = FirlName;
				}
				// The file is rewritten only when parsing succeeded.
				Doc.Save(args[0]);
			}
		}

		static void AddVisualComponent(TVCCollection visual_components, System.Xml.XmlNode visual_component_node, TUserStyles us)
		{
			if (visual_component_node == null)
				return;
			VisualComponent vc = new VisualComponent(visual_component_node, us);
			visual_components.Add(visual_component_node.Attributes["ID"].Value, vc);
		}
		static TVariable ReadVariable(System.Xml.XmlNode N)
		{
			switch (N.Name)
			{
				case "Numeric":
					TDouble res = new TDouble(N.Attributes["Name"].Value);
					TUnit unit;
					if (Equations4.UnitParser.UnitParser.Parse(N.Attributes["Unit"].Value, out unit))
						res.Unit = unit;
					res.DimValue = Convert.ToDouble(N.Attributes["Value"].Value);
					var PrecNode = N.Attributes["Precision"];
					if (PrecNode != null)
						res._Precision = Convert.ToInt32(PrecNode.Value) + 1;
					return res;
				case "String":
					TString resS = new TString(N.Attributes["Name"].Value);
					resS.DefaultValue = N.Attributes["Value"].Value;
					return resS;
				case "Bool":
					TBoolean iData = new TBoolean(N.Attributes["Name"].Value);
					// Only the exact text "1" gives true; "true" gives false.
					iData.DefaultValue = N.Attributes["Value"].Value == "1";
					return iData;
				default:
					throw new Exception("Unsupported variable type '" + N.Name + "'.");
			}
		}
	}
}
