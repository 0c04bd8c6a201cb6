/*
 * Deserializes a question list from an XML text asset, where each Question element becomes one
 * entry of questionnaire.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;


[XmlRoot("Qcm")]
public class Qcm  {
	

	[XmlArray("Questionnaire"), XmlArrayItem("Question")]
	public List<Question> questionnaire = new List<Question>();

	/// <summary>
	/// path is relative to a Resources folder and has no file extension.
	/// </summary>
	public static Qcm Load(string path)
	{
		TextAsset xmlreader = Resources.Load<TextAsset>(path);
		XmlSerializer serial = new XmlSerializer(typeof(Qcm));
	
		StringReader reader = new StringReader(xmlreader.text);

		Qcm qcm = serial.Deserialize(reader) as Qcm;

		reader.Close();
		return qcm;

	}
}
