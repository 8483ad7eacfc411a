/*
 * Loads a localized string table once, when the shared instance is first used. It reads the
 * Spanish XML resource when the system language is Spanish and the English one otherwise. Lookups
 * then go by case-insensitive key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class TTLanguageManager {

	public static TTLanguageManager sharedManager = new TTLanguageManager();

	private Dictionary<string, string> localizableStrings;

	// Contructor personalizado atado a la referencia de tipos.
	private TTLanguageManager(){
		localizableStrings = new Dictionary<string, string>();
		TextAsset asset;
		switch (this.systemLanguage) {
		case "spanish":
			asset = Resources.Load<TextAsset>("Localizable/es");
			break;
		default:
			asset = Resources.Load<TextAsset>("Localizable/en");
			break;
		}
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(asset.text);
		// Only the first Strings element is read. Each of its child nodes becomes an entry, except
		// comments.
		XmlNode stringsNode = xml.GetElementsByTagName("Strings")[0];

		foreach (XmlNode node in stringsNode.ChildNodes) {
			if (node.LocalName == "#comment") {
				continue;
			}
            string innerXml = node.InnerXml.Replace("<br/>", "\n").Replace("<br />", "\n").Replace("<br>", "\n");// Permite que el xml localizable tenga breaklines
			// Keys are lower-cased element names, so two elements whose names differ only by case
			// make Add throw.
			localizableStrings.Add(node.LocalName.ToLower(), innerXml);
		}
	}

	public string lt(string textIdentifier){
		if (!localizableStrings.ContainsKey(textIdentifier.ToLower())) {
			// An unknown key is returned as is, so a missing entry shows its identifier on screen.
			return textIdentifier;
		}
		return localizableStrings[textIdentifier.ToLower()];
	}

	private string languagePath(string language){
		return Application.dataPath + "/Localizable/" + language + ".xml";
	}

	private string systemLanguage {
		get {
			return Application.systemLanguage.ToString().ToLower();
		}
	}
}
