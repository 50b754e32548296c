/*
 * Rewrites the diagnosis lines of a parsed XDT record. ApplyFilter walks the lines once, blanks
 * each diagnosis line it takes in, and gathers the values into DiagnosenSet groups; a new group
 * starts whenever the first gathered field comes again. Each group then becomes one text. That
 * text is either inserted at once as a 4207 line, or sorted with the others and passed through
 * DiagnosesDetermined, whose handlers may edit or cancel the list. All new lines go in where the
 * first gathered line stood.
 */
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
	public class ChangeDiagnosisFilter : IXdtFilter
	{
		public event EventHandler<DiagnosesDeterminedEventArgs> DiagnosesDetermined;
		
		/// <summary>
		/// Hands handlers a copy of the list and returns their possibly edited list, or null when
		/// they cancel. Without subscribers the input comes back unchanged and CancelProcessing
		/// keeps its value.
		/// </summary>
		protected virtual List<string> OnDiagnosesDetermined(List<string> diagnoses)
		{
			var eventHandler = DiagnosesDetermined;
			if (eventHandler != null)
			{
				var eventArgs = new DiagnosesDeterminedEventArgs(diagnoses);
				eventHandler(this, eventArgs);
				
				CancelProcessing = eventArgs.CancelProcessing;

				return !eventArgs.CancelProcessing ? eventArgs.Diagnoses : null;
			}

			return diagnoses;
		}

		public bool RemoveDiagnosisEntry { get; set; } = false;

		/// <summary>
		/// Which of 6000, 6006 and 4207 is read as the long-name field; lines with the other two
		/// stay untouched.
		/// </summary>
		public string DiagnoseLongNameFK { get; set; } = "6000";

		public bool DiagnoseWithLongName { get; set; } = true;

		public bool CancelProcessing { get; set; } = false;

		/// <summary>
		/// Threshold for the continuation check in ApplyFilter; 0 disables that check.
		/// </summary>
		public int MaxLineLength { get; set; } = 69;

		public bool CommaSplitting { get; set; } = false;

		public bool WithSelectionField { get; set; } = true;

		public void ApplyFilter(List<XdtLine> lines)
		{
			List<DiagnosenSet> diagnosenSetList = new List<DiagnosenSet>();
			// Index of the first gathered line; new 4207 lines are inserted from here, pushing the
			// blanked originals further down.
			int insertPosition = 0;

			List<string> sortList = new List<string>();

			bool foundLongName = false;

			DiagnosenSet diagnosenSet = new DiagnosenSet();
			bool diagnosenSetEmpty = false;
			// Field of the first gathered line; its next occurrence marks the start of another
			// group.
			string prevField = string.Empty;

			XdtLine previousLine = XdtLine.Empty;

			for (int i = 0; i < lines.Count; i++)
			{
				XdtLine line = lines[i];

				switch (line.Field)
				{
					case "6000":
					case "6001":
					case "6002":
					case "6003":
					case "6004":
					case "6005":
					case "6006":
					case "4207":// Klartextdiagnose

						// Removal mode only blanks diagnosis lines and gathers nothing, so no new
						// lines are inserted later.
						if (this.RemoveDiagnosisEntry)
						{
							// Bei Entfernen der Diagnosen, reicht es wenn die leer ( == "" ) gefüllt sind...
							line.SetValue("");

							break;
						}
						else if ((line.Field == "6000" || line.Field == "6006" || line.Field == "4207") && this.DiagnoseLongNameFK != line.Field)
						{
							// Es geht hier eigentlich nur noch um einen: "break;"
							break;
						}

						if (!foundLongName)
						{
							foundLongName = true;
						}

						if ((line.Field == "6000" || line.Field == "6006" || line.Field == "4207") && !this.DiagnoseWithLongName)
						{
							break;
						}

						bool addWithNoBlanks = false;

						// Seeing the starting field again closes the current set, so 6001, 6003,
						// 6001 gives two sets. The exception is when the previous line had this
						// field and reached the length threshold, in which case the line continues
						// the current set.
						if (prevField == line.Field)
						{
							// max. Zeilenlänge einhalten
							if (line.Field == previousLine.Field && previousLine.Line.Length + 2 >= this.MaxLineLength && this.MaxLineLength != 0)
							{
								addWithNoBlanks = true;
							}
							else if (!diagnosenSetEmpty)
							{
								// Nur bei einer neuen Eintragung einen neuen Eintrag erzeugen.
								diagnosenSetList.Add(diagnosenSet);
								diagnosenSet = new DiagnosenSet();
							}
						}

						if (prevField.Length == 0)
						{
							prevField = line.Field;
							insertPosition = i;
						}

						// The line is consumed from here: its value goes into the current set, and
						// then the line is blanked but kept in the list so that indexes stay
						// valid.
						diagnosenSetEmpty = false;

						switch (line.Field)
						{
							case "6006":
							case "4207":
								// Each comma-separated part becomes its own set holding only
								// FK6000, and the parts are not trimmed, so "A,B" gives two sets.
								// The flag set below stops the next group boundary from storing
								// the fresh empty set.
								if (this.CommaSplitting)
								{
									string[] arrayString = line.Value.Split(',');

									foreach (string element in arrayString)
									{
										diagnosenSet.SetDiagnosenTyp("6000", element);
										diagnosenSetList.Add(diagnosenSet);
										diagnosenSet = new DiagnosenSet();
									}

									diagnosenSetEmpty = true;

								}
								else
								{
									diagnosenSet.SetDiagnosenTyp("6000", line.Value);
								}
								break;
							default:

								// Nun werden die einzelnen Felder wieder zusammen gesetzt.
								if (addWithNoBlanks)
								{
									diagnosenSet.SetDiagnosenTyp(line.Field, diagnosenSet.FK6000 + line.Value);
								}
								else
								{
									diagnosenSet.SetDiagnosenTyp(line.Field, line.Value);
								}

								break;
						}

						// Die Zeile löschen
						line.SetValue("");

						break;
					default:

						break;
				}

				previousLine = line;
			}

			if (prevField.Length > 0)
			{
				// Nur bei einer neuen Eintragung einen neuen Eintrag erzeugen.
				diagnosenSetList.Add(diagnosenSet);
			}
			
			if ((diagnosenSetList.Count > 0) && (!this.RemoveDiagnosisEntry))
			{
				int i = 1;

				string newLongName = "";

				foreach (DiagnosenSet diagSet in diagnosenSetList)
				{
					// Nicht alle Eintragungen mit einem , beenden.
					if (this.DiagnoseWithLongName)
					{
						// Long-name form: FK6000, then " (" + FK6001 + FK6003 code + ")" when
						// FK6001 exists, with a comma after every entry but the last. Example:
						// Cough, R05 and G give "Cough (R05G)".
						if (i == diagnosenSetList.Count)
						{
							newLongName += diagSet.FK6000;

							if (diagSet.FK6001 != null)
							{
								newLongName += " (" + diagSet.FK6001;

								if (diagSet.FK6003 != null)
								{
									// An FK6003 value of up to two characters is used as is;
									// longer text goes through ConvertDiagSecurity.
									if (diagSet.FK6003.Length <= 2)
									{
										newLongName += diagSet.FK6003 + ")";
									}
									else
									{
										newLongName += ConvertDiagSecurity(diagSet.FK6003.ToUpper()) + ")";
									}
								}
								else
								{
									newLongName += ")";
								}
							}
						}
						else
						{
							i++;

							newLongName += diagSet.FK6000;

							if (diagSet.FK6001 != null)
							{
								newLongName += " (" + diagSet.FK6001;

								if (diagSet.FK6003 != null)
								{
									if (diagSet.FK6003.Length <= 2)
									{
										newLongName += diagSet.FK6003 + "),";
									}
                                    else
                                    {
										newLongName += ConvertDiagSecurity(diagSet.FK6003.ToUpper()) + "),";
									}
								}
								else
								{
									newLongName += "),";
								}
							}
							else
                            {
								newLongName += ",";
							}
						}
					}
					else
					{
						// Short form: FK6001 plus the FK6003 code, for example "R05G"; a set
						// without FK6001 adds nothing.
						if (i == diagnosenSetList.Count)
						{
							if (diagSet.FK6001 != null)
							{
								newLongName += diagSet.FK6001;

								if (diagSet.FK6003 != null)
								{
									if (diagSet.FK6003.Length <= 2)
									{
										newLongName += diagSet.FK6003;
									}
									else
									{
										newLongName += ConvertDiagSecurity(diagSet.FK6003.ToUpper());
									}
								}
							}
						}
						else
						{
							i++;

							if (diagSet.FK6001 != null)
							{
								newLongName += diagSet.FK6001;

								if (diagSet.FK6003 != null)
								{
									if (diagSet.FK6003.Length <= 2)
									{
										newLongName += diagSet.FK6003 + ",";
									}
									else
									{
										newLongName += ConvertDiagSecurity(diagSet.FK6003.ToUpper()) + ",";
									}
								}
								else
								{
									newLongName += ",";
								}
							}
						}
					}

					if (newLongName != "")
					{
						if (this.WithSelectionField)
						{
							// Every comma is removed, including any inside the diagnosis text
							// itself.
							sortList.Add(newLongName.Replace(",", "").ToString());
						}
						else
						{
							// Without a selection field, each text is inserted at once in set
							// order and no event is raised.
							lines.Insert(insertPosition++, new XdtLine("4207", newLongName));
						}
					}

					newLongName = "";
				}
			}

			if (this.WithSelectionField && !this.RemoveDiagnosisEntry)
			{
				if (sortList.Count > 0)
				{
					sortList.Sort();

					sortList = OnDiagnosesDetermined(sortList);
					// On cancel, the gathered source lines stay blanked and nothing is inserted.
					if (sortList == null)
					{
						return;
					}

					int i = 1;

					foreach (string sortValue in sortList)
					{
						// Incrementing after each insert keeps the sorted order; the final insert
						// needs no increment.
						if (i == sortList.Count)
						{
							lines.Insert(insertPosition, new XdtLine("4207", sortValue));
						}
						else
						{
							i++;
							lines.Insert(insertPosition++, new XdtLine("4207", sortValue));
						}
					}
				}
			}
		}

		/// <summary>
		/// Matches four phrases case-insensitively to single letters; any other text gives an empty
		/// string, which drops the code.
		/// </summary>
		private static string ConvertDiagSecurity(string value)
		{
			return value.ToLowerInvariant() switch
			{
				"gesichert" => "G",
				"verdacht auf" => "V",
				"ausschluss von" => "A",
				"zustand nach" => "Z",
				_ => "",
			};
		}
	}
}
