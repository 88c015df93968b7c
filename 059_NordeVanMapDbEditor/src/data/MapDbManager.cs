using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using WELBENEX.Mapping;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace NordeVanMapDbEditor.data
{
	/// <summary>
	/// Класс для для работы с документом.
	/// Содержит методы для чтения файлов с диска.
	/// Так же содержит список всех открытых документов
	/// </summary>
	internal class MapDbManager
	{
		#region col

		/// <summary>
		/// Every document created or opened through this manager is kept here until
		/// closeMapDbDocument removes it.
		/// </summary>
		private List<MapDbDocument> m_allDocument;
		#endregion

		#region metods

		/// <summary>
		/// Конструктор
		/// </summary>
		public MapDbManager()
		{
			m_allDocument = new List<MapDbDocument>();
		}
		
		public MapDbDocument createMapDdDocument()
		{
			#region ensure

			int documentCount = m_allDocument.Count;

			#endregion

			#region body
			MapDbDocument mapDb = new MapDbDocument();
			m_allDocument.Add(mapDb);

			#endregion
			#region ensure

			// Postcondition check: the list count must have grown by the document just added.
			DBCCond.Ensure(m_allDocument.Count > documentCount,
				"DB isn't added.");

			#endregion
			return mapDb;
		}

		/// <summary>
		/// Выполняет открытие файла с документом
		/// </summary>
		/// <param name="_fileName">Имя файла</param>
		public MapDbDocument openMapDbDocument(string _fileName)
		{
			#region require

			// A file may be open only once, so two documents never share the same path.
			DBCCond.Require(
				!isExists(_fileName),
				"Can't open opened database.");
			
			DBCCond.Require(
				File.Exists(_fileName),
				"File must exist");

			#endregion

			#region ensure

			int documentCount = m_allDocument.Count;

			#endregion

			#region body

			MapDbDocument mapDb = new MapDbDocument(_fileName);
			// Data is read before the document is added, so a failed read leaves the open-document
			// list unchanged.
			readDataFromFile(ref mapDb);

			m_allDocument.Add(mapDb);

			#endregion
			
			#region ensure

			DBCCond.Ensure(m_allDocument.Count > documentCount,
				"DB isn't added.");

			#endregion
			return mapDb;
		}
		
		/// <summary>
		/// Выполняет поиск документа по имени файла
		/// </summary>
		/// <param name="_fileName">Имя файла</param>
		/// <returns>Возращает ссылку на документ
		/// В случае, если ничего не найдено, то вернет null</returns>
		public MapDbDocument getMapDbByFileName(string _fileName)
		{
			#region require
			// The length check dereferences the name, so a null name is not accepted here.
			DBCCond.Require	(
				_fileName.Length > 0,
				"Incorrect file name."
				);
			#endregion			

			MapDbDocument mapDbReturn = null;
			// Returns the first document whose file name matches exactly; the comparison is
			// case-sensitive.
			foreach (MapDbDocument mapDb in m_allDocument)
			{
				if (mapDb.fileName == _fileName)
				{
					mapDbReturn = mapDb;
					break;
				}
			}

			return mapDbReturn;
		}
		
		/// <summary>
		/// Сохраняет изменения документа в то место, откуда он был открыт/ или сохранен
		/// </summary>
		/// <param name="_document">Документ для сохранения</param>
		/// <returns>В случае сохранения в новый файл возвращает ссылку на сохраненный документ;
		/// В противном случае возвращает null</returns>
		public MapDbDocument saveMapDbDocument(
			MapDbDocument _document)
		{
			#region require

			DBCCond.Require(null != _document, "Document must be valid");

			#endregion

			#region body

			MapDbDocument mapDbResult = null;

			FileStream stream = null;

			// A document with an open stream is written back in place. Without a stream, the user
			// is asked for a target file.
			if (_document.stream != null)
			{
				stream = _document.stream;

				switch (_document.dbDetail.appType())
				{
					// Every format writes its materials before its cross-sections.
					case MappingDbAppType.ETABS:
						{
							EtabsMapParser parser = new EtabsMapParser();

							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							// Truncating before saving keeps stale trailing bytes from an older,
							// longer file from surviving after the new content.
							stream.SetLength(0);

							parser.document.Save(stream);
						}
						break;
					case MappingDbAppType.SDNF:
						{
							SdnfMapParser parser = new SdnfMapParser();

							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							stream.SetLength(0);

							parser.document.Save(stream);
						}
						break;
					case MappingDbAppType.TEKLA:
						{
							TeklaMapParser parser = new TeklaMapParser();

							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							stream.SetLength(0);

							parser.document.Save(stream);
						}
						break;
				}
			}
			else
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = "Tortetra Enginer Mapping DB File (*.xml)|*.xml";

				if (System.Windows.Forms.DialogResult.OK == saveFileDialog.ShowDialog())
				{
					string filename = saveFileDialog.FileName;
					// Create replaces a chosen file that already exists, after the dialog has
					// asked the user to confirm the overwrite.
					stream = new FileStream(
						filename,
						System.IO.FileMode.Create,
						System.IO.FileAccess.ReadWrite,
						System.IO.FileShare.ReadWrite);

					switch (_document.dbDetail.appType())
					{
						case MappingDbAppType.ETABS:
							{
								EtabsMapParser parser = new EtabsMapParser();

								parser.writeMapDbDetails(_document.dbDetail);
								parser.writeMtrlContainer(_document.getMaterials());
								parser.writeCssContainer(_document.getCrossSections());

								stream.SetLength(0);

								parser.document.Save(stream);
							}
							break;
						case MappingDbAppType.SDNF:
							{
								SdnfMapParser parser = new SdnfMapParser();

								parser.writeMapDbDetails(_document.dbDetail);
								parser.writeMtrlContainer(_document.getMaterials());
								parser.writeCssContainer(_document.getCrossSections());

								stream.SetLength(0);

								parser.document.Save(stream);
							}
							break;
						case MappingDbAppType.TEKLA:
							{
								TeklaMapParser parser = new TeklaMapParser();

								parser.writeMapDbDetails(_document.dbDetail);
								parser.writeMtrlContainer(_document.getMaterials());
								parser.writeCssContainer(_document.getCrossSections());

								stream.SetLength(0);

								parser.document.Save(stream);
							}
							break;
					}

					stream.Close();

					// The document only takes the new file name after the write has finished; the
					// result stays null if the dialog is cancelled.
					_document.savedTo(filename);

					mapDbResult = _document;
				}
			}

			#endregion

			return mapDbResult;
		}

		/// <summary>
		/// Сохраняет изменения документа в заданное место
		/// </summary>
		/// <param name="_document">Документ для сохранения</param>
		/// <param name="_fileName">Имя файла</param>
		/// <returns>В случае удачного сохранения возвращает ссылку на сохраненный документ;
		/// В противном случае возвращает null</returns>
		public MapDbDocument saveMapDbDocument(
			MapDbDocument _document,
			string		  _fileName)
		{
			#region require

			DBCCond.Require(null != _document, "Invalid document");
			DBCCond.Require(null != _fileName && _fileName.Length > 0, "Invalid file name");

			#endregion

			#region body

			MapDbDocument mapDbResult = null;

			try
			{
			
				// OpenOrCreate creates the file if it does not exist yet. A file not found error is
				// caught below, logged, and returns null instead of saving.
				FileStream stream = new FileStream(
					_fileName,
					System.IO.FileMode.OpenOrCreate,
					System.IO.FileAccess.ReadWrite,
					System.IO.FileShare.ReadWrite);

				switch (_document.dbDetail.appType())
				{
					case MappingDbAppType.ETABS:
						{
							EtabsMapParser parser = new EtabsMapParser();

							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							stream.SetLength(0);

							parser.document.Save(stream);
						}
						break;
					case MappingDbAppType.SDNF:
						{
							SdnfMapParser parser = new SdnfMapParser();
							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							stream.SetLength(0);
							parser.document.Save(stream);
						}
						break;
					case MappingDbAppType.TEKLA:
						{
							TeklaMapParser parser = new TeklaMapParser();

							parser.writeMapDbDetails(_document.dbDetail);
							parser.writeMtrlContainer(_document.getMaterials());
							parser.writeCssContainer(_document.getCrossSections());

							stream.SetLength(0);

							parser.document.Save(stream);
						}
						break;
				}

				stream.Close();

				_document.savedTo(_fileName);

				mapDbResult = _document;
			}
			catch (FileNotFoundException ex) 
			{
				mapDbResult = null;
				LogDefs.logger.Fatal(ex);
			}

			#endregion

			return mapDbResult;
		}

		/// <summary>
		/// Проверяет, имеется ли в открытых документах документ с таким именем.
		/// </summary>
		/// <param name="_fileName">Имя проверяемого файла</param>
		/// <returns>Возвращает true - если есть документ с такми именем,
		/// иначе false</returns>
		public bool isExists(string _fileName)
		{
			#region require
			DBCCond.Require	(
				_fileName.Length > 0,
				"Incorrect file name."
				);
			// The marker name used for unsaved documents is rejected so several unsaved documents
			// are never taken for one open file.
			DBCCond.Require(
				_fileName != "!file not saved!",
				"Don't use UNSAVED_FILE_NAME for searche by file name");	
			#endregion

			bool isFound = false;
			foreach (MapDbDocument mapDb in m_allDocument)
			{
				if (mapDb.fileName == _fileName)
				{
					isFound = true;
					break;
				}
			}

			return isFound;
		}

		/// <summary>
		/// Выполняет чтение информации из файла в документ
		/// </summary>
		/// <param name="_doc">Документ, в который выполняется чтение из файла</param>
		private void readDataFromFile(
			ref MapDbDocument _doc)
		{
			#region require

			DBCCond.Require(null != _doc, "Document must init");
			DBCCond.Require(_doc.stream != null, "Stream must init");

			#endregion

			#region body
			MapDbDetail mapDbDetails									= null;
			List<CrossSectionMapImpl> crossSectionCollection			= null;
			List<MaterialMapImpl>	  materialsCollection				= null;


			{
				// The details are read first because their application type decides which parser
				// reads the sections and materials.
				mapDbDetails = new MapDbParser(_doc.stream).getDetails();

				if (mapDbDetails.appType() == MappingDbAppType.ETABS)
				{
					// MapDbParser has already read from the stream to get the details, so the
					// stream is rewound before the format-specific parser reads the whole file
					// again from the start.
					_doc.stream.Seek(0, System.IO.SeekOrigin.Begin);
						
					EtabsMapParser parser = new EtabsMapParser(_doc.stream);

					crossSectionCollection = parser.readCssContainer();
					materialsCollection = parser.readMtrlContainer();
				}
				else if (mapDbDetails.appType() == MappingDbAppType.TEKLA)
				{
					_doc.stream.Seek(0, System.IO.SeekOrigin.Begin);
					TeklaMapParser parser = new TeklaMapParser(_doc.stream);

					crossSectionCollection			= parser.readCssContainer();
					materialsCollection				= parser.readMtrlContainer();
						
				}
				else if(mapDbDetails.appType() == MappingDbAppType.SDNF)
				{
					_doc.stream.Seek(0, System.IO.SeekOrigin.Begin);
					SdnfMapParser parser = new SdnfMapParser(_doc.stream);

					crossSectionCollection			= parser.readCssContainer();
					materialsCollection				= parser.readMtrlContainer();
				}

				// If the application type matches none of the three branches, the section and
				// material lists stay null when passed on.
				_doc.initData(
					mapDbDetails,
					crossSectionCollection,
					materialsCollection);

				
			}
			#endregion
		}

		/// <summary>
		/// Делает выгрузку документа из набора открытых документов.
		/// </summary>
		internal void closeMapDbDocument(MapDbDocument mapDbDocument)
		{
			// The document is closed before it is removed, so it is never left out of the list
			// while still open.
			mapDbDocument.close();

			m_allDocument.Remove(mapDbDocument);
		}

		#endregion
	}
}
