/*
 * Generates an HTML calculation report and, optionally, a plain-text .lst copy from project input
 * data and calculation results. A constructor chooses one chapter builder from the design code,
 * the result's output type and, for EC2, the national annex. CreateHtmlString then writes the page
 * in a fixed order: doctype, the opening html tag, the head, a body produced by the chapter
 * builder, and the closing tag. Picture tags in the finished HTML are swapped for HTML that the
 * shared PictureHandler stores under the tag's first quoted value. Files are written to the
 * settings' data directory, and outcomes are reported as tuples that carry the chapter builder's
 * logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using Svg;
using IxveTix;
using DocumentConversion;
using HtmlSupport;

namespace MelnoVex.Document
{
	/// <summary>
	/// Builds the document for a given data and results
	/// </summary>
	public class DocumentBuilder
	{
		// DocumentBuilder members //
		protected readonly CodeDocumentBuilder codeDocumentBuilder;
		/// <summary>
		/// Built from the project data; it supplies the output format flags, the data and temp
		/// directories, and the base file name used for the .lst and .html files.
		/// </summary>
		protected readonly DocumentSettings documentSettings;
		/// <summary>
		/// Built from the created units and the design code, then passed to every chapter builder.
		/// Only the constructor that takes results assigns it.
		/// </summary>
		protected readonly Variables variables;

		/// <summary>
		/// The same instance is handed to the chapter builder and later searched by
		/// ReplaceImgBySvgAndEquationBmpByKatex, through its PicturesDictionary, for the stored
		/// HTML of each picture reference.
		/// </summary>
		protected readonly PictureHandler _pictureHandler;

		// Class Constructor as creating class
		public DocumentBuilder(CalculationInputData projectData)
		{
			// For EC2, AASHTO and EC23 this only creates units and discards the result. Any other
			// code, including NF_P18_712, throws here.
			switch (projectData.Code)
			{
				case Code.EC2:
					UnitsFactory.CreateUnits(projectData.UnitSystem);
					break;
				case Code.AASHTO:
					UnitsFactory.CreateUnits(projectData.UnitSystem);
					break;
				case Code.EC23:
					UnitsFactory.CreateUnits(projectData.UnitSystem);
					break;
				default:
					throw new NotImplementedException();
			}

			_pictureHandler = new PictureHandler();

			documentSettings = new DocumentSettings(projectData);

			// The equation chapter builder is used whatever the code is, and no cross section or
			// results are involved.
			codeDocumentBuilder = new UTEquationChapter(documentSettings, variables, _pictureHandler);
		}

		/// <summary>
		/// Units are created first because Variables needs them. The chapter builder is then chosen
		/// by design code, and codes not listed throw NotImplementedException.
		/// </summary>
		public DocumentBuilder(CalculationInputData projectData, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
		{
			List<string> errorMessages = new List<string>();

			// The 'as' cast yields null when the result is not a BaseCheckResultVM, and that value
			// is passed on to the chapter builder unchanged.
			BaseCheckResultVM baseCheckResultVM = baseResultVM as BaseCheckResultVM;
			Units units = UnitsFactory.CreateUnits(projectData.UnitSystem);
			variables = new Variables(units, projectData.Code);

			documentSettings = new DocumentSettings(projectData);

			_pictureHandler = new PictureHandler();
			switch (projectData.Code)
			{
				case Code.EC2:
					codeDocumentBuilder = EC(projectData, reinforcedCrossSectionVM, baseResultVM, errorMessages, baseCheckResultVM);
					break;
				case Code.AASHTO:
					codeDocumentBuilder = AASTHO(projectData, reinforcedCrossSectionVM, baseResultVM, errorMessages, baseCheckResultVM);
					break;
				case Code.EC23:
					codeDocumentBuilder = EC23(projectData, reinforcedCrossSectionVM, baseResultVM, errorMessages, baseCheckResultVM);
					break;
				case Code.NF_P18_712:
					// NF_P18_712 builds a UTSupport without a cross section or check result,
					// whatever the output type is.
					codeDocumentBuilder = new UTSupport(_pictureHandler, documentSettings, null, null, variables);
					break;
				default:
					throw new NotImplementedException();
			}
		}

		
		/// <summary>
		/// Selects the EC2 chapter first by output type and then, for several types, by national
		/// annex. An annex without a dedicated class falls to the base EC class: for example,
		/// CrackWidthChapter with the NF annex matches none of DIN, ONORM, BS or NEN, so
		/// CrackWidthEcChapter is returned.
		/// </summary>
		private CodeDocumentBuilder EC(CalculationInputData projectData, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM, List<string> errorMessages, BaseCheckResultVM baseCheckResultVM)
		{
			// The annex-specific branches below read EAnnexCode from this EC-specific subtype of
			// the project data.
			CalculationInputDataEc calculationInputDataEc = projectData as CalculationInputDataEc;

			switch (baseResultVM.OutputType)
			{
				case OutputType.CapacityChapter:
					switch(calculationInputDataEc.EAnnexCode)
					{
						case EAnnexCode.E_ANNEX_CODE_VALUE_DIN:
							return new CapacityChapterEcDin(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_UNE:
							return new CapacityChapterEcUne(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						default:
							return new CapacityChapterEc(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.LinearStressChapter:
					return new LinearStressChapterEc(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DesignChapter:
					return new DesignChapterEc(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.StressLimitationChapter:
					if (calculationInputDataEc.EAnnexCode == EAnnexCode.E_ANNEX_CODE_VALUE_DIN)
					{
						return new StressLimitationEcDinChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
					else
					{
						return new StressLimitationEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.CrackWidthChapter:
					switch (calculationInputDataEc.EAnnexCode)
					{
						case EAnnexCode.E_ANNEX_CODE_VALUE_DIN:
							return new CrackWidthChapterEcDin(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_ONORM:
							return new CrackWidthChapterEcOnorm(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_BS:
							return new CrackWidthChapterEcBS(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_NEN:
							return new CrackWidthChapterEcNEN(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						default:
							return new CrackWidthEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				// EC2 has no deflection chapter here, while EC23 builds one.
				case OutputType.DeflectionChapter:
					throw new NotImplementedException();
				case OutputType.ShearChapter:
					if (calculationInputDataEc.EAnnexCode == EAnnexCode.E_ANNEX_CODE_VALUE_DIN)
					{
						return new ShearEcDinChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
					else
					{
						return new ShearEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.TorsionChapter:
					return new TorsionEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.InteractionChapter:
					if (calculationInputDataEc.EAnnexCode == EAnnexCode.E_ANNEX_CODE_VALUE_DIN)
					{
						return new InteractionEcDinChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
					else
					{
						return new InteractionEc2Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.DetailingRulesChapter:
					switch (calculationInputDataEc.EAnnexCode)
					{
						case EAnnexCode.E_ANNEX_CODE_VALUE_DIN:
							return new DetailingRulesEcDinChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_UNE:
							return new DetailingRulesEcUneChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_NF:
							return new DetailingRulesEcNfChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_BS:
							return new DetailingRulesEcBsChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_ONORM:
							return new DetailingRulesEcOnormChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_NEN:
							return new DetailingRulesEcNenChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_NBN:
							return new DetailingRulesEcNbnChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						default:
							return new DetailingRulesEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.BrittleFailureChapter:
					switch (calculationInputDataEc.EAnnexCode)
					{
						case EAnnexCode.E_ANNEX_CODE_VALUE_DIN:
							return new BrittleFailureEcDinChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						case EAnnexCode.E_ANNEX_CODE_VALUE_UNE:
							return new BrittleFailureEcUneChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
						default:
							return new BrittleFailureEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
					}
				case OutputType.FatigueChapter:
					return new FatigueEcChapter( _pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.LateralStabilityChapter:
					return new LateralStabilityEcChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				// An output type not listed gives a null chapter builder rather than an exception.
				default:
					return null;
			}
		}

		/// <summary>
		/// AASHTO has no annex variants, so there is one chapter class per output type. Unlike EC
		/// and EC23, an output type not listed throws NotImplementedException instead of returning
		/// null.
		/// </summary>
		private CodeDocumentBuilder AASTHO(CalculationInputData projectData, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM, List<string> errorMessages, BaseCheckResultVM baseCheckResultVM)
		{
			switch (baseResultVM.OutputType)
			{
				case OutputType.CapacityChapter:
					return new CapacityChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.LinearStressChapter:
					return new LinearStressChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DesignChapter:
					return new DesignChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.ShearChapter:
					return new ShearChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.TorsionChapter:
					return new TorsionChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.InteractionChapter:
					return new InteractionChapterAashto(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.StressLimitationChapter:
					return new StressLimitationAashtoChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.FatigueChapter:
					return new FatigueAashtoChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DetailingRulesChapter:
					return new DetailingRulesAashtoChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.BrittleFailureChapter:
					return new BrittleFailureAashtoChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.CrackWidthChapter:
					return new CrackWidthAashtoChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.LateralStabilityChapter:
					return new LateralStabilityAASHTOChapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// Covers more output types than EC2, including stiffness, deflection, recalculated
		/// internal forces and a chapter for a failed execution. Types not listed return null.
		/// </summary>
		private CodeDocumentBuilder EC23(CalculationInputData projectData, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM, List<string> errorMessages, BaseCheckResultVM baseCheckResultVM)
		{
			switch (baseResultVM.OutputType)
			{
				case OutputType.CapacityChapter:
					return new CapacityChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.ShearChapter:
					return new ShearChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.TorsionChapter:
					return new TorsionChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.InteractionChapter:
					return new InteractionChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.LinearStressChapter:
					return new LinearStressChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.BrittleFailureChapter:
					return new BrittleFailureEc23Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.StressLimitationChapter:
					return new StressLimitationEc23Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.CrackWidthChapter:
					return new CrackWidthChapterEc23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DetailingRulesChapter:
					return new DetailingRulesEc23Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.FatigueChapter:
					return new FatigueEc23Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.StiffnessChapter:
					return new StiffnessEc23Chapter(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DeflectionChapter:
					return new DeflectionChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.RecalcInternalForcesChapter:
					return new RecalcInternalForcesChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.DesignChapter:
					return new DesignChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
				case OutputType.FailedExecuteChapter:
					return new FailedExecuteChapterEC23(_pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables);
			}
			return null;
		}

		

		/// <summary>
		/// The first of five virtual writers that CreateHtmlString calls in order. A subclass can
		/// override any of them to change that part of the page.
		/// </summary>
		protected virtual void WriteBase(DocumentHtmlBuilder documentHtmlBuilder)
		{
			documentHtmlBuilder.WriteLine("<!DOCTYPE html>");
		}

		/// <summary>
		/// Writes the head: a UTF-8 meta tag, the title, three stylesheets given as relative paths
		/// (so they resolve next to the saved .html), then the KaTeX stylesheet and scripts and an
		/// inline render script.
		/// </summary>
		protected virtual void WriteHead(DocumentHtmlBuilder documentHtmlBuilder)
		{
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Head);

			documentHtmlBuilder.AddAttribute("http-equiv", "Content-Type");
			documentHtmlBuilder.AddAttribute("content", "text/html; charset=UTF-8");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Meta);
			documentHtmlBuilder.RenderEndTag();
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Title);
			documentHtmlBuilder.WriteLine("DCE");
			documentHtmlBuilder.RenderEndTag();

			documentHtmlBuilder.AddAttribute("rel", "stylesheet");
			documentHtmlBuilder.AddAttribute("href", "DocumentStyles.css");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Link);
			documentHtmlBuilder.RenderEndTag();

			documentHtmlBuilder.AddAttribute("rel", "stylesheet");
			documentHtmlBuilder.AddAttribute("href", "SvgImages.css");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Link);
			documentHtmlBuilder.RenderEndTag();

			documentHtmlBuilder.AddAttribute("rel", "stylesheet");
			documentHtmlBuilder.AddAttribute("href", "equations.css");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Link);
			documentHtmlBuilder.RenderEndTag();

			// The KaTeX assets come from a public CDN with integrity hashes and anonymous CORS, so
			// a browser refuses a file whose content does not match the hash.
			documentHtmlBuilder.AddAttribute("rel", "stylesheet");
			documentHtmlBuilder.AddAttribute("href", "https://cdn.jsdelivr.net/npm/katex@0.11.1/dist/katex.min.css");
			documentHtmlBuilder.AddAttribute("integrity", "sha384-zB1R0rpPzHqg7Kpt0Aljp8JPLqbXI3bhnPWROx27a9N0Ll6ZP/+DiW/UqRcLbRjq");
			documentHtmlBuilder.AddAttribute("crossorigin", "anonymous");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Link);
			documentHtmlBuilder.RenderEndTag();

			// Deferred scripts run in document order after parsing, so auto-render is loaded after
			// the KaTeX core it depends on.
			documentHtmlBuilder.AddAttribute("defer", "defer");
			documentHtmlBuilder.AddAttribute("src", "https://cdn.jsdelivr.net/npm/katex@0.11.1/dist/katex.min.js");
			documentHtmlBuilder.AddAttribute("integrity", "sha384-y23I5Q6l+B6vatafAwxRu/0oK/79VlbSz7Q9aiSZUvyWYIYsd+qj+o24G5ZU2zJz");
			documentHtmlBuilder.AddAttribute("crossorigin", "anonymous");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Script);
			documentHtmlBuilder.RenderEndTag();

			documentHtmlBuilder.AddAttribute("defer", "defer");
			documentHtmlBuilder.AddAttribute("src", "https://cdn.jsdelivr.net/npm/katex@0.11.1/dist/contrib/auto-render.min.js");
			documentHtmlBuilder.AddAttribute("integrity", "sha384-kWPLUVMOks5AQFrykwIup5lo0m3iMkkHrD0uJ4H5cjeGihAutqP0yW0J6dpFiVkI");
			documentHtmlBuilder.AddAttribute("crossorigin", "anonymous");
			// When auto-render loads, it renders the math in the body with its default delimiters.
			documentHtmlBuilder.AddAttribute("onload", "renderMathInElement(document.body);");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Script);
			documentHtmlBuilder.RenderEndTag();

			// A second render pass runs on DOMContentLoaded with explicit delimiters. Both typeof
			// checks let the page load without errors when addEventListener or the KaTeX scripts
			// are unavailable. The C# literal '\\\\(' becomes '\\(' in the JavaScript source,
			// which is the string \( at run time, so \( \) marks inline math and \[ \] marks
			// display math.
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Script);
			documentHtmlBuilder.Write(" if( typeof document.addEventListener === 'function' )");
			documentHtmlBuilder.Write(" {");
			documentHtmlBuilder.Write(" document.addEventListener( 'DOMContentLoaded',");
			documentHtmlBuilder.Write(" function() {");
			documentHtmlBuilder.Write(" if( typeof renderMathInElement === 'function')");
			documentHtmlBuilder.Write(" {");
			documentHtmlBuilder.Write(" renderMathInElement( document.body, {");
			documentHtmlBuilder.Write(" delimiters: [");
			documentHtmlBuilder.Write(" {left: '\\\\(', right: '\\\\)', display: false},");
			documentHtmlBuilder.Write(" {left: '\\\\[', right: '\\\\]', display: true}");
			documentHtmlBuilder.Write(" ]");
			documentHtmlBuilder.Write(" });");
			documentHtmlBuilder.Write(" \t}");
			documentHtmlBuilder.Write(" });");
			documentHtmlBuilder.Write(" }");
			documentHtmlBuilder.RenderEndTag();

			documentHtmlBuilder.RenderEndTag();
		}

		protected virtual void WriteBody(DocumentHtmlBuilder documentHtmlBuilder)
		{
			// The chapter builder must be called in the order Init, Chapter, Close, and all of its
			// output lands between the body tags.
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Body);

			// Set up field values
			codeDocumentBuilder.Init();
			// Write whole document
			codeDocumentBuilder.Chapter(documentHtmlBuilder);

			codeDocumentBuilder.Close();

			documentHtmlBuilder.RenderEndTag();
		}

		/// <summary>
		/// Opens the html element with its namespace and language. It stays open until
		/// WriteHtmlEnd, so the head and body are nested inside it.
		/// </summary>
		protected virtual void WriteHtmlBeg(DocumentHtmlBuilder documentHtmlBuilder)
		{
			documentHtmlBuilder.AddAttribute("xmlns", "http://www.w3.org/1999/xhtml");
			documentHtmlBuilder.AddAttribute("lang", "en");
			documentHtmlBuilder.RenderBeginTag(HtmlTextWriterTag.Html);
		}

		protected virtual void WriteHtmlEnd(DocumentHtmlBuilder documentHtmlBuilder)
		{
			// RenderEndTag closes the most recently opened tag, which at this point is the html
			// element opened in WriteHtmlBeg.
			documentHtmlBuilder.RenderEndTag();
		}



		

		/// <summary>
		/// Converts the html document to plain text and saves it as the .lst file.
		/// </summary>
		/// <returns></returns>
		private Tuple<bool, Logger, string> SaveLstFileToDisk(string htmlString)
		{
			// The HTML is stripped to text, runs of carriage returns are collapsed, blank lines
			// are removed, and the text is then saved as <name>.lst.
			PlainTextConvertor plainTextConvertor = new PlainTextConvertor();
			var convertedText = plainTextConvertor.StripHTML(htmlString);
			// Each pass halves doubled carriage returns until none remain: "\r\r\r\r" becomes
			// "\r\r" and then "\r". An "\r\n\r\n" sequence is not touched, because its carriage
			// returns are not adjacent.
			for (; convertedText.Contains("\r\r"); convertedText = convertedText.Replace("\r\r", "\r"))
			{
				//verify duplicated lines
			}

			// In multiline mode this removes every line that holds only whitespace, along with the
			// line breaks that follow it. A match running past one second throws
			// RegexMatchTimeoutException.
			convertedText = Regex.Replace(convertedText, @"^\s*$[\r\n]*", string.Empty, RegexOptions.Multiline, TimeSpan.FromMilliseconds(1000));
			string pahtLstFile = Path.Combine(documentSettings.IO.DataDirectory.FullName, documentSettings.IO.FileNameWithOutExtension + ".lst");
			// An over-long path returns the error tuple before anything is written.
			Tuple<bool, Logger, string> thereIsAError = CheckLengthOfPath(pahtLstFile);
			if (thereIsAError != null)
			{
				return thereIsAError;
			}

			File.WriteAllText(pahtLstFile, convertedText);
			// Null signals success, and callers test for null to decide whether to carry on.
			return null;
		}

		#region htmlString

		/// <summary>
		/// Writes the complete page into a string through the five virtual writers in a fixed
		/// order. The body step runs the chapter builder, so each call generates the document
		/// again.
		/// </summary>
		public string CreateHtmlString()
		{
			var htmlString = string.Empty;

			using (StringWriter sw = new StringWriter())
			using (DocumentHtmlBuilder data = new DocumentHtmlBuilder(sw))
			{
				WriteBase(data);
				WriteHtmlBeg(data);
				WriteHead(data);
				WriteBody(data);
				WriteHtmlEnd(data);

				// The text is read before the using blocks dispose the writers.
				htmlString = sw.ToString();
				sw.Flush();
			}

			return htmlString;
		}

		#endregion

		#region Document

		/// <summary>
		/// Builds the HTML and saves it as the .lst and .html files, returning either the first
		/// error tuple or a success tuple.
		/// </summary>
		public Tuple<bool, Logger, string> CreateDocument()
		{
			string htmlString = CreateHtmlString();

			var optionalInvalidFilename = CreateDocumentFromHtml(htmlString);

			return optionalInvalidFilename;
		}

		/// <summary>
		/// Nothing is written to disk. The plain text stays empty unless the PlainText output flag
		/// is set, and the result is always built with the success constructor.
		/// </summary>
		public DocumentResult CreateDocumentInMemory()
		{
			string htmlString = CreateHtmlString();

			htmlString = ReplaceImgBySvgAndEquationBmpByKatex(htmlString);

			string convertedText = string.Empty;
			// HasFlag means PlainText combined with other formats still produces the text.
			bool plainTextRequired = documentSettings.OutputFormat.HasFlag(OutputFormat.PlainText);
			if (plainTextRequired)
			{
				PlainTextConvertor plainTextConvertor = new PlainTextConvertor();
				convertedText = plainTextConvertor.StripHTML(htmlString);
				for (; convertedText.Contains("\r\r"); convertedText = convertedText.Replace("\r\r", "\r"))
				{
					//verify duplicated lines
				}
				convertedText = Regex.Replace(convertedText, @"^\s*$[\r\n]*", string.Empty, RegexOptions.Multiline, TimeSpan.FromMilliseconds(1000));
			}

			// The logger is read null-conditionally, so a missing chapter builder gives a null
			// logger instead of an exception.
			var documentResult = new DocumentResult(htmlString, convertedText, codeDocumentBuilder?.Logger);
			return documentResult;
		}


		/// <summary>
		/// Pictures are replaced first so that both files contain the stored picture HTML. The .lst
		/// is saved before the .html, and the first error returns at once, so the .html is not
		/// written when the .lst path is too long.
		/// </summary>
		public Tuple<bool, Logger, string> CreateDocumentFromHtml(string htmlString)
		{
			htmlString = ReplaceImgBySvgAndEquationBmpByKatex(htmlString);

			Tuple<bool, Logger, string> thereIsAError = SaveLstFileToDisk(htmlString);
			if (thereIsAError != null)
			{
				return thereIsAError;
			}

			thereIsAError = SaveHtmlToDisk(htmlString);
			if (thereIsAError != null)
			{
				return thereIsAError;
			}

			// The temp directory is deleted only when it exists and has no files at its top level.
			// Directory.Delete without the recursive flag removes only that directory.
			if (documentSettings.IO.TempDirectory.Exists && !documentSettings.IO.TempDirectory.GetFiles().Any())
			{
				Directory.Delete(documentSettings.IO.TempDirectory.FullName);
			}

			// Success is (true, logger, empty string); the error form from CheckLengthOfPath
			// carries false.
			return new Tuple<bool, Logger, string>(true, codeDocumentBuilder?.Logger, string.Empty);
		}

		/// <summary>
		/// Writes the HTML unchanged, with no text conversion or picture replacement, as the .lst
		/// file, then saves the .html and clears an empty temp directory as CreateDocumentFromHtml
		/// does.
		/// </summary>
		public Tuple<bool, Logger, string> CreateDocumentWithPictureFromHtml(string htmlString)
		{
			string pahtLstFile = Path.Combine(documentSettings.IO.DataDirectory.FullName, documentSettings.IO.FileNameWithOutExtension + ".lst");
			File.WriteAllText(pahtLstFile, htmlString);

			Tuple<bool, Logger, string> thereIsAError = SaveHtmlToDisk(htmlString);
			if (thereIsAError != null)
			{
				return thereIsAError;
			}

			if (documentSettings.IO.TempDirectory.Exists && !documentSettings.IO.TempDirectory.GetFiles().Any())
			{
				Directory.Delete(documentSettings.IO.TempDirectory.FullName);
			}

			return new Tuple<bool, Logger, string>(true, codeDocumentBuilder?.Logger, string.Empty);
		}

		//replace picture tags by their stored html
		protected virtual string ReplaceImgBySvgAndEquationBmpByKatex(string htmlString)
		{
			// Finds each img or a tag and uses its first quoted value as the key into
			// PicturesDictionary. For example, <img src="p1.svg" alt="x"> gives the key p1.svg,
			// and on a hit the whole tag is replaced by the stored HTML. The 100 ms timeout limits
			// each match.
			Regex regex = new Regex(@"<(img|a)[^>]*>", RegexOptions.None, TimeSpan.FromMilliseconds(100));
			foreach (var match in regex.Matches(htmlString))
			{
				var tagValueOld = (match as Match).Value;
				// The first quoted value is whatever attribute appears first in the tag, so the
				// attribute order decides the key.
				var quotedValues = Regex.Matches(tagValueOld, "\".*?\"", RegexOptions.None, TimeSpan.FromMilliseconds(1000));
				if (quotedValues.Count == 0)
				{
					// A tag without any quoted value cannot be looked up and is left as it is.
					continue;
				}
				var href = quotedValues[0].Value.Replace(@"""", "");
				DocumentStream documentStream;
				if (_pictureHandler.PicturesDictionary.TryGetValue(href, out documentStream))
				{
					// string.Replace changes every identical copy of the tag at once. A later
					// match of the same tag then finds nothing left to replace, while the match
					// collection stays tied to the original string.
					htmlString = htmlString.Replace(tagValueOld, documentStream.HtmlString);
				}
			}

			return htmlString;
		}

		/// <summary>
		/// A path longer than 259 characters logs a localized error formatted with the path and
		/// returns (false, logger, empty string). Any shorter path returns null.
		/// </summary>
		private Tuple<bool, Logger, string> CheckLengthOfPath(string pathHtml)
		{
			if (pathHtml.Length > 259)
			{
				codeDocumentBuilder.Logger.WriteLine(LoggerType.ERROR, "MXXXXX", string.Format(new VALTETIAStringTranslate("GUI_LongPath").Value, pathHtml));
				return new Tuple<bool, Logger, string>(false, codeDocumentBuilder.Logger, string.Empty);
			}

			return null;
		}

		/// <summary>
		/// The .html goes to the same directory and base name as the .lst. It is written only after
		/// the path length check passes, and an existing file is overwritten.
		/// </summary>
		private Tuple<bool, Logger, string> SaveHtmlToDisk(string htmlString)
		{
			var pathHtml = Path.Combine(documentSettings.IO.DataDirectory.FullName, documentSettings.IO.FileNameWithOutExtension + ".html");


			var thereIsAError = CheckLengthOfPath(pathHtml);
			if (thereIsAError != null)
			{
				return thereIsAError;
			}

			File.WriteAllText(pathHtml, htmlString);
			return null;

		}

		#endregion
	}
}
