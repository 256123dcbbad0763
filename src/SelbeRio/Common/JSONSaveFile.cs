/*
 * Keeps a flat string-to-string JSON save file in memory and writes it back on demand. The
 * constructor loads existing entries; the indexer hands out JSONNode wrappers that parse their
 * string as float, int or bool and format values with the invariant culture. Reading a missing key
 * gives a detached node that is stored only when one of its As setters runs, so lookups alone add
 * no keys. flush writes every stored node as an indented JSON object.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace SelbeRio.Common
{
	public class JSONSaveFile
	{
		private string folderPath;
		private string filePath;
		private Dictionary<string, JSONNode> nodes = new Dictionary<string, JSONNode>();

		public JSONSaveFile(string folder, string file, bool mobile)
		{
			// On mobile the file sits directly in persistentDataPath and the folder argument is
			// not used.
			this.folderPath = mobile ? Application.persistentDataPath : Path.Combine(Application.persistentDataPath, folder);
			this.filePath = Path.Combine(this.folderPath, file);
			this.newSaveFile = !File.Exists(this.filePath);
			if(!this.newSaveFile)
			{
				Dictionary<string, string> values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(this.filePath));
				foreach(KeyValuePair<string, string> pair in values)
				{
					this.nodes[pair.Key] = new JSONNode(pair.Value);
				}
			}
		}

		public bool newSaveFile { get; private set; }

		public JSONNode this[string key]
		{
			get
			{
				JSONNode node;
				if(!this.nodes.TryGetValue(key, out node))
				{
					// Each read of a missing key returns a fresh node.
					node = new JSONNode(null);
					node.attachTo(this, key);
				}
				return node;
			}
			set
			{
				this.nodes[key] = value;
			}
		}

		public void flush()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach(KeyValuePair<string, JSONNode> pair in this.nodes)
			{
				values[pair.Key] = pair.Value;
			}
			// Creates the folder on the first save; an existing folder is left as it is.
			Directory.CreateDirectory(this.folderPath);
			File.WriteAllText(this.filePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public class JSONNode
	{
		private string value;
		private JSONSaveFile owner;
		private string key;

		public JSONNode(string value)
		{
			this.value = value;
		}

		internal void attachTo(JSONSaveFile owner, string key)
		{
			this.owner = owner;
			this.key = key;
		}

		private void setValue(string newValue)
		{
			this.value = newValue;
			if(this.owner != null)
			{
				this.owner[this.key] = this;
				// Once stored, the node is its own dictionary entry, so later writes only change
				// its value.
				this.owner = null;
			}
		}

		public float AsFloat
		{
			get
			{
				float result;
				// A value that does not parse, or null, reads as 0; for example "3.5" gives 3.5
				// here but 0 from AsInt, since NumberStyles.Integer allows no decimal point.
				float.TryParse(this.value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
				return result;
			}
			set
			{
				this.setValue(value.ToString(CultureInfo.InvariantCulture));
			}
		}

		public int AsInt
		{
			get
			{
				int result;
				int.TryParse(this.value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
				return result;
			}
			set
			{
				this.setValue(value.ToString(CultureInfo.InvariantCulture));
			}
		}

		public bool AsBool
		{
			get
			{
				bool result;
				// bool.TryParse ignores case, so "True" reads as true; any other text reads as
				// false.
				bool.TryParse(this.value, out result);
				return result;
			}
			set
			{
				this.setValue(value ? "true" : "false");
			}
		}

		public static implicit operator JSONNode(string value)
		{
			return new JSONNode(value);
		}

		public static implicit operator string(JSONNode node)
		{
			return node.value;
		}
	}
}
