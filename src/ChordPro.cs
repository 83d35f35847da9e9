using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;


namespace WorshipTime
{
	class ChordPro
	{
		internal static List<string> lyricLines = new List<string>();
		internal static string chordLines = "";
		internal static string Title = "";
		internal static string Author = "";
		internal static string CCLI = "";
		internal static string Copyright = "";

		// https://www.chordpro.org/chordpro/chordpro-file-format-specification/
		internal static string parseChordpro(string fileName)
		{
			// Each call rebuilds the lyric list, the song details and the HTML page from scratch.
			lyricLines = new List<string>();
			Title = Author = CCLI = Copyright = "";
			chordLines = "<!DOCTYPE html>\r\n<html lang=\"en\" >\r\n<head>";
            chordLines += "<style>";
			chordLines += " .chord { color: red; font-family: 'Lucida Console', 'Segoe UI Mono', monospace; }";
			chordLines += " .section { color: black; font-family: 'Lucida Console', 'Segoe UI Mono', monospace; font-weight: bold; line-height: 1.0; display: inline-block; ";
			chordLines += "</style>\r\n</head>\r\n<body>";
            chordLines += "<div id=\"songDisplay\" style=\"font-size: 200%;\"> <pre>";

			// File read errors are outside the try and reach the caller; errors while parsing are
			// swallowed below.
			string[] lines = System.IO.File.ReadAllLines(fileName);
			try
			{
				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i];
					if (line.StartsWith("CCLI")) // End parsing, nothing of use in this file after.
						break;

					// Every line goes through all three parsers; each one uses the leading brace
					// to skip lines that are not its own.
					parseDirective(line);
					parseLyricLine(line);
					ParseChordLine(line);
				}
			}
			catch (Exception)
			{
			}
			// The page is still closed when parsing stopped on an exception.
			chordLines += "</pre></div></body></html>";
			return "";
		}


		internal static void parseDirective(string line)  // parsing {title: Converge Worship Song}  
		{
			if (line.Length > 0 && line[0] != '{') // directives are always in curly braces
				return;
			// remove braces
			line = Regex.Replace(line, "(\\[|\\]|\\{|\\})", "");
			try
			{
				// Brackets were stripped too, so chord markers inside a directive disappear from
				// its value.
				int index = line.IndexOf(":");
				if (index > 0)
				{
					string[] sections = line.Split(':');
					string parameter = sections[0].Trim();
					string value = sections[1].Trim();
					switch (parameter)
					{
						case "title": Title = value; break;
						case "artist": Author = value; break;
						case "copyright":
							if (sections.Length > 2)
								value = value + ":" + sections[2];
							if (sections.Length > 3)
								value = value + ":" + sections[3];
							Copyright = value; break;
						case "comment":
						case "c":
							chordLines += "<span class=\"section\">"+WebUtility.HtmlEncode(value)+"</span>\n";
							lyricLines.Add(value);
							break;
						case "ccli": CCLI = value; break;
						default: break;
					}
					return;
				}
				// Lots of varieties, so we need to catch them all.
				switch (line)
				{
					// Matched exactly after brace removal; start markers add nothing, end markers
					// add a blank gap.
					case "start_of_verse":
					case "sov":
						break;
					case "start_of_chorus":
					case "soc":
						break;
					case "start_of_bridge":
					case "sob":
						break;
					case "end_of_verse":
					case "eov":
					case "end_of_bridge":
					case "eob":
					case "end_of_chorus":
					case "eoc":
						chordLines += "<br><br>";
						lyricLines.Add("\r\n");
						break;
					default: break;
				}
			}
			catch (Exception)
			{
			}
		}


		internal static void ParseChordLine(string line)
		{
			if (line.Length > 0 && line[0] == '{')   // directives are always in curly braces
				return;
			// Lines with fewer than two non-blank characters become a bare line break.
			if (line.Trim().Length < 2)
				chordLines += "<br>";
			else
			{
				string chords = "";
				string lyrics = "";

				// Here text inside brackets builds the chord row (lyrics) and text outside builds
				// the sung row (chords).
				bool isChord = false;
				for (int i = 0; i < line.Length; i++)
				{
					if (line[i] == '[') // start of chord
					{
						isChord = true;
						// Pad the sung row to the chord row, so "[Am]I [G]go" gives "Am  G" above
						// "I   go".
						chords = chords.TrimEnd();
						while (chords.Length < lyrics.Length)
							chords += " ";
					}
					else if (line[i] == ']') // end of chord
						isChord = false;
					else
					{
						if (isChord)
							lyrics += line[i];
						else
						{
							chords += line[i];
							lyrics += " ";
						}
					}
				}
				// empty trailing chord at the end of a line  Amin [Am]    =    Amin    Am
				chords = chords.TrimEnd();

				// find if there are chords on adjacent words  " Amin M C#dim " 	=    <Amin   M C#dim>
				// Need to look for at least 2 space, but there may be more ahead.  " Am M C#dim " should work.
				// But... you cannot use the isChord flags, for that merges the letters in chord fields into one and trims.
				// You need to scan the original string for double spaces, not spaces after the chord markers.
				int doubleSpaceIndex = 0;
				// Where both rows have a double space at the same place, one column is dropped
				// from each to keep them aligned. chords is never longer than lyrics, so both
				// Substring calls stay in range.
				do
				{
					doubleSpaceIndex = chords.IndexOf("  ");
					if (doubleSpaceIndex > 0)
					{
						string charAtDoubleSpace = chords.Substring(doubleSpaceIndex, 2);
						string lyricDoubleSpace = lyrics.Substring(doubleSpaceIndex, 2);  // must check the lyric line too
						if (charAtDoubleSpace.Equals(lyricDoubleSpace))
						{
							chords = chords.Remove(doubleSpaceIndex, 1);
							lyrics = lyrics.Remove(doubleSpaceIndex, 1);
						}
						else
							break;
					}
				} while (doubleSpaceIndex > 0);

				chordLines += "<span class=\"chord\">" + WebUtility.HtmlEncode(lyrics) + "</span>\n";
				chordLines += "<span class=\"lyric\">" + WebUtility.HtmlEncode(chords) + "</span>\n";
			}
		}


		// For this format the [] chords are entirely removed, leaving the lyrics only.
		internal static void parseLyricLine(string line)
		{
			if (line.Length > 0 && line[0] == '{')
				return;
			if (line.Trim().Length < 2)
				lyricLines.Add("");
			else
			{
				// remove chords [Cm]
				string pattern = @"\[(.*?)\]";
				string lyrics = Regex.Replace(line, pattern, string.Empty);
				lyrics = Regex.Replace(lyrics, @"\s+", " ");  // no doubles
				// Joins hyphen-split syllables, so "glo - ry" becomes "glory".
				lyrics = lyrics.Replace(" - ", "");
				lyricLines.Add(lyrics.TrimEnd());	
			}
		}
	}
}
