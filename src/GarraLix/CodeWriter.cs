/*
 * Writes indented text to a file. Each non-empty line passed to WriteLine gets IndentString
 * repeated IndentLevel times, and Dispose closes the stream.
 */
using System;
using System.IO;

namespace GarraLix {
	public class CodeWriter : IDisposable {
		private StreamWriter writer;

		private int indentLevel;
		private string indentString = "    ";

		public CodeWriter(string fileName) {
			writer = new StreamWriter(fileName);
		}

		public int IndentLevel {
			get {
				return indentLevel;
			}
			set {
				indentLevel = value;
			}
		}

		public string IndentString {
			get {
				return indentString;
			}
			set {
				indentString = value;
			}
		}

		public void Indent(int relativeLevel) {
			indentLevel += relativeLevel;
		}

		public void WriteLine() {
			writer.WriteLine();
		}

		public void WriteLine(string text) {
			if (text == null) {
				// Null text gives a marker line with no indent.
				writer.WriteLine("<null>");
				return;
			}
			// Splitting on both CR and LF and dropping empty pieces turns "a", two line breaks,
			// "b" into two lines with no blank line between them.
			string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines.Length; i++) {
				for (int j = 0; j < indentLevel; j++) {
					writer.Write(indentString);
				}
				writer.WriteLine(lines[i]);
			}
		}

		public void Dispose() {
			writer.Close();
		}
	}
}
