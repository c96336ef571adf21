/*
 * Reads and writes objects as XML with XmlSerializer, always using one fixed namespace, so files
 * written by Save match what Load expects. The path overloads open the file and delegate to the
 * stream overloads. Load can validate against an optional schema. A missing file or directory, a
 * schema validation error or a serializer InvalidOperationException is logged and yields null.
 * Other exceptions reach the caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public static class XmlStorage
	{
		private const string XmlNamespace = @"http://codestyleenforcer.example/CodeStyleEnforcer";
		private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(XmlStorage));

		public static T Load<T>(string xmlFilePath)
			where T : class
		{
			return Load<T>(xmlFilePath, null);
		}

		public static T Load<T>(Stream stream)
			where T : class
		{
			return Load<T>(stream, null);
		}

		/// <summary>
		/// Returns null when the file or its folder does not exist.
		/// </summary>
		public static T Load<T>(string xmlFilePath, string schemaFilePath)
			where T : class
		{
			T obj = default(T);

			try
			{
				// FileMode.Open requires an existing file; the not-found cases below turn its
				// failure into a logged null result.
				using (FileStream xmlFileStream = new FileStream(xmlFilePath, FileMode.Open))
				{
					obj = Load<T>(xmlFileStream, schemaFilePath);
				}
			}
			catch (FileNotFoundException x)
			{
				string errorMessage = String.Format(
					"Unable to load XML file, {0}, since not found.",
					xmlFilePath);

				m_Log.Error(errorMessage, x);
			}
			catch (DirectoryNotFoundException x)
			{
				string errorMessage = String.Format(
					"Unable to load XML file, {0}, directory not found.",
					xmlFilePath);

				m_Log.Error(errorMessage, x);
			}
			return obj;
		}

		public static T Load<T>(Stream stream, string schemaFilePath)
			where T : class
		{
			XmlReaderSettings xmlSettings = new XmlReaderSettings();
			T obj = default(T);

			if (!String.IsNullOrEmpty(schemaFilePath))
			{
				try
				{
					xmlSettings.Schemas.Add(XmlNamespace, schemaFilePath);
				}
				catch (FileNotFoundException x)
				{
					string errorMessage = String.Format(
						"Unable to load XML schema file, {0}, since not found.",
						schemaFilePath);

					m_Log.Error(errorMessage, x);
				}

				// Schema validation is switched on whenever a schema path is given, even when
				// adding the schema failed and was only logged.
				xmlSettings.ValidationType = ValidationType.Schema;
			}

			try
			{
				using (XmlReader xmlReader = XmlReader.Create(stream, xmlSettings))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(T), XmlNamespace);
					// The as cast turns a root object of another type into null, so that case is
					// treated as a failure.
					obj = serializer.Deserialize(xmlReader) as T;
					if(obj == null)
					{
						// ArgumentNullException is not among the exceptions caught below, so this
						// one reaches the caller.
						throw new ArgumentNullException(null, @"Unable to load file.");
					}
				}
			}
			catch (XmlSchemaValidationException x)
			{
				m_Log.Error("XML file is not valid.", x);
			}
			catch( InvalidOperationException x )
			{
				m_Log.Error("XML file is not valid.", x);
			}
			return obj;
		}

		public static void Save<T>(string xmlFilePath, T objectToSave)
			where T : class
		{
			// FileMode.Create overwrites any existing file at this path.
			using (FileStream xmlFileStream = new FileStream(xmlFilePath, FileMode.Create))
			{
				Save<T>(xmlFileStream, objectToSave);
			}
		}

		public static void Save<T>(Stream stream, T objectToSave)
			where T : class
		{
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;

			using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlSettings))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T), XmlNamespace);
				serializer.Serialize(xmlWriter, objectToSave);
			}
		}
	}
}
