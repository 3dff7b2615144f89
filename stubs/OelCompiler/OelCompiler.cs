/*
 * Stand-in for the event-list compiler of the DALI Professional controller (outside code, not
 * shipped). It reads the event-list program that configGenerator writes: "; comments", "Label:",
 * "EventList name" ... "EndList", "Template name" ... "EndTemplate()", "if( a op b )" / "else" /
 * "endif", assignments to $variables ("=", "+=", "-=") and statement calls "Name( args )". It checks
 * the program (known statements, balanced blocks, known names, the controller's limits), gives every
 * event list, variable and label a number and turns each line into one step of its own image format
 * (OEL2.OelStep). The Oel_* containers in OelImage.cs lay the image out; the adapter stand-in
 * checks that layout when the controller starts the image.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace OEL2
{
	/// <summary>
	/// The steps a compiled event list is made of. Statement calls are numbered after Call.
	/// </summary>
	public enum OelOpcode : byte
	{
		Nop = 0,
		Assign = 1,
		AddAssign = 2,
		SubAssign = 3,
		If = 4,
		Jump = 5,
		EndList = 6,
		Call = 16
	}

	public enum OelArgKind : byte
	{
		Constant = 0,
		Variable = 1,
		Persistent = 2,
		EventList = 3,
		Step = 4,
		Compare = 5
	}

	public struct OelArg
	{
		public OelArgKind Kind;
		public int Value;
		/// <summary>
		/// Element of an array variable, -1 for the whole array ("$x[]") or a plain variable.
		/// </summary>
		public sbyte Element;
	}

	public class OelStep
	{
		public byte Opcode;
		public List<OelArg> Args = new List<OelArg>();
		public int Line;
		public string Text;
	}
}

namespace AEK.Compiler
{
	using OEL2;

	/// <summary>
	/// Two passes over the program: the first collects event lists, templates and labels, the second
	/// turns every line into steps.
	/// </summary>
	internal class OelParser
	{
		/// <summary>
		/// The statements the controller knows, in opcode order after OelOpcode.Call.
		/// </summary>
		public static readonly string[] Statements =
		{
			"ArcPower", "Button", "ButtonByReference", "ButtonDown", "ButtonDownByReference", "ButtonUp",
			"ButtonUpByReference", "CheckLightOnOff", "CopySensorReply", "Delay", "LightOff", "PirActivate",
			"PirForceLightOn", "PirForceRecallScene", "PirLightOff", "PirLightOn", "PirRecallScene",
			"PirWaitForActivation", "PrepareGroupSend", "Query", "ReStart", "ReStartNr", "ReadSignalEvent",
			"RecallLastLevel", "RecallScene", "RegulationAndLightOn", "RegulationByReferenceBallast",
			"RegulationCalculateSetPoint", "RegulationOff", "RelayOff", "RelayOn", "SetEventListId",
			"SetHandleEventList", "SetVariableAddress", "StoreActualLevelAsScene", "Trace", "Send2Byte",
			"Send3Byte", "Jump", "EndTemplate"
		};

		private static readonly Regex callRegex = new Regex(@"^([A-Za-z_]\w*)\s*\((.*)\)$");
		private static readonly Regex assignRegex = new Regex(@"^(\$\w+(?:\[\d*\])?)\s*(=|\+=|-=)\s*(.+)$");
		private static readonly Regex ifRegex = new Regex(@"^if\s*\((.*)\)$", RegexOptions.IgnoreCase);
		private static readonly Regex compareRegex = new Regex(@"^(.+?)\s*(==|!=|<=|>=|<|>)\s*(.+)$");
		private static readonly string[] compares = { "==", "!=", "<", ">", "<=", ">=" };

		public readonly List<string> Errors = new List<string>();
		public readonly List<string> EventLists = new List<string>();
		public readonly List<int> EventListStart = new List<int>();
		public readonly List<OelStep> Steps = new List<OelStep>();
		public readonly Dictionary<string, int> Variables = new Dictionary<string, int>();
		public readonly Dictionary<string, int> PersistentVariables = new Dictionary<string, int>();
		private readonly Dictionary<string, int> labels = new Dictionary<string, int>();
		private readonly Dictionary<string, int> templates = new Dictionary<string, int>();

		public void Parse(string[] lines)
		{
			// pass 1: names of event lists and templates
			for (int i = 0; i < lines.Length; i++)
			{
				string line = Clean(lines[i]);
				string name;
				if (StartsBlock(line, "EventList", out name))
				{
					if (EventLists.Contains(name))
						Error(i, "event list '" + name + "' is defined twice");
					EventLists.Add(name);
				}
				else if (StartsBlock(line, "Template", out name))
				{
					templates[name] = templates.Count;
				}
			}

			// pass 2: steps; jumps to labels and block ends are patched when known
			Stack<KeyValuePair<string, int>> blocks = new Stack<KeyValuePair<string, int>>();
			List<KeyValuePair<OelStep, string>> labelJumps = new List<KeyValuePair<OelStep, string>>();
			for (int i = 0; i < lines.Length; i++)
			{
				string line = Clean(lines[i]);
				string name;
				Match m;
				if (line.Length == 0)
				{
					continue;
				}
				if (Regex.IsMatch(line, @"^\w+:$"))
				{
					labels[line.TrimEnd(':')] = Steps.Count;
				}
				else if (StartsBlock(line, "EventList", out name))
				{
					if (blocks.Count != 0)
						Error(i, "EventList inside another block");
					blocks.Push(new KeyValuePair<string, int>("EventList", Steps.Count));
					EventListStart.Add(Steps.Count);
				}
				else if (StartsBlock(line, "Template", out name))
				{
					blocks.Push(new KeyValuePair<string, int>("Template", Steps.Count));
				}
				else if (string.Equals(line, "EndList", StringComparison.OrdinalIgnoreCase))
				{
					CloseBlock(blocks, "EventList", i);
					AddStep(OelOpcode.EndList, i, line);
				}
				else if (string.Equals(line, "else", StringComparison.OrdinalIgnoreCase))
				{
					if (blocks.Count == 0 || blocks.Peek().Key != "if")
					{
						Error(i, "else without if");
						continue;
					}
					OelStep jump = AddStep(OelOpcode.Jump, i, line);
					jump.Args.Add(Arg(OelArgKind.Step, 0));
					PatchJump(Steps[blocks.Pop().Value], Steps.Count);
					blocks.Push(new KeyValuePair<string, int>("else", Steps.Count - 1));
				}
				else if (string.Equals(line, "endif", StringComparison.OrdinalIgnoreCase))
				{
					if (blocks.Count == 0 || (blocks.Peek().Key != "if" && blocks.Peek().Key != "else"))
					{
						Error(i, "endif without if");
						continue;
					}
					PatchJump(Steps[blocks.Pop().Value], Steps.Count);
				}
				else if ((m = ifRegex.Match(line)).Success)
				{
					Match c = compareRegex.Match(m.Groups[1].Value.Trim());
					if (!c.Success)
					{
						Error(i, "no comparison in '" + line + "'");
						continue;
					}
					OelStep step = AddStep(OelOpcode.If, i, line);
					step.Args.Add(Operand(c.Groups[1].Value, i));
					step.Args.Add(Arg(OelArgKind.Compare, Array.IndexOf(compares, c.Groups[2].Value)));
					step.Args.Add(Operand(c.Groups[3].Value, i));
					step.Args.Add(Arg(OelArgKind.Step, 0));
					blocks.Push(new KeyValuePair<string, int>("if", Steps.Count - 1));
				}
				else if ((m = assignRegex.Match(line)).Success)
				{
					OelOpcode op = m.Groups[2].Value == "=" ? OelOpcode.Assign : m.Groups[2].Value == "+=" ? OelOpcode.AddAssign : OelOpcode.SubAssign;
					OelStep step = AddStep(op, i, line);
					step.Args.Add(Operand(m.Groups[1].Value, i));
					step.Args.Add(Operand(m.Groups[3].Value, i));
				}
				else if ((m = callRegex.Match(line)).Success)
				{
					string statement = m.Groups[1].Value;
					int index = Array.IndexOf(Statements, statement);
					if (index < 0)
					{
						Error(i, "unknown statement '" + statement + "'");
						continue;
					}
					if (statement == "EndTemplate")
					{
						CloseBlock(blocks, "Template", i);
					}
					OelStep step = AddStep((OelOpcode)((int)OelOpcode.Call + index), i, line);
					foreach (string argument in SplitArguments(m.Groups[2].Value))
					{
						if (statement == "Jump" && Regex.IsMatch(argument, @"^[A-Za-z_]\w*$") && !EventLists.Contains(argument))
						{
							step.Args.Add(Arg(OelArgKind.Step, 0));
							labelJumps.Add(new KeyValuePair<OelStep, string>(step, argument));
						}
						else
						{
							step.Args.Add(Operand(argument, i));
						}
					}
				}
				else
				{
					Error(i, "syntax error in '" + line + "'");
				}
			}
			foreach (KeyValuePair<string, int> open in blocks)
			{
				Errors.Add(string.Format("end of program: {0} is not closed", open.Key));
			}
			foreach (KeyValuePair<OelStep, string> jump in labelJumps)
			{
				int target;
				if (labels.TryGetValue(jump.Value, out target))
					PatchJump(jump.Key, target);
				else
					Error(jump.Key.Line, "unknown label '" + jump.Value + "'");
			}
		}

		private static string Clean(string line)
		{
			string s = line.Trim();
			return s.StartsWith(";") ? "" : s;
		}

		private static bool StartsBlock(string line, string keyword, out string name)
		{
			name = null;
			if (line.StartsWith(keyword + " ", StringComparison.OrdinalIgnoreCase))
			{
				name = line.Substring(keyword.Length).Trim();
				return name.Length > 0;
			}
			return false;
		}

		private void CloseBlock(Stack<KeyValuePair<string, int>> blocks, string kind, int line)
		{
			if (blocks.Count == 0 || blocks.Peek().Key != kind)
				Error(line, "End of " + kind + " without its start");
			else
				blocks.Pop();
		}

		private OelStep AddStep(OelOpcode opcode, int line, string text)
		{
			OelStep step = new OelStep();
			step.Opcode = (byte)opcode;
			step.Line = line;
			step.Text = text;
			Steps.Add(step);
			return step;
		}

		private static void PatchJump(OelStep step, int target)
		{
			OelArg arg = step.Args[step.Args.Count - 1];
			arg.Value = target;
			step.Args[step.Args.Count - 1] = arg;
		}

		private static OelArg Arg(OelArgKind kind, int value)
		{
			OelArg arg = new OelArg();
			arg.Kind = kind;
			arg.Value = value;
			arg.Element = -1;
			return arg;
		}

		private static IEnumerable<string> SplitArguments(string text)
		{
			foreach (string part in text.Split(','))
			{
				string s = part.Trim();
				if (s.Length > 0)
					yield return s;
			}
		}

		/// <summary>
		/// A number (decimal or 0x hex), a $variable with an optional [n] or [], or the name of an
		/// event list or template.
		/// </summary>
		private OelArg Operand(string text, int line)
		{
			string s = text.Trim();
			int value;
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
				&& int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				return Arg(OelArgKind.Constant, value);
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				return Arg(OelArgKind.Constant, value);
			Match m = Regex.Match(s, @"^(\$\w+)(?:\[(\d*)\])?$");
			if (m.Success)
			{
				string name = m.Groups[1].Value;
				bool persistent = name.StartsWith("$persistent", StringComparison.OrdinalIgnoreCase);
				Dictionary<string, int> table = persistent ? PersistentVariables : Variables;
				if (!table.ContainsKey(name))
					table[name] = table.Count;
				OelArg arg = Arg(persistent ? OelArgKind.Persistent : OelArgKind.Variable, table[name]);
				if (m.Groups[2].Success && m.Groups[2].Value.Length > 0)
					arg.Element = (sbyte)int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
				return arg;
			}
			int list = EventLists.IndexOf(s);
			if (list >= 0)
				return Arg(OelArgKind.EventList, list);
			if (templates.ContainsKey(s))
				return Arg(OelArgKind.EventList, EventLists.Count + templates[s]);
			Error(line, "unknown name '" + s + "'");
			return Arg(OelArgKind.Constant, 0);
		}

		private void Error(int line, string message)
		{
			Errors.Add(string.Format("line {0}: {1}", line + 1, message));
		}
	}
}

namespace Bralatix
{
	using AEK.Compiler;
	using OEL2;

	public enum OEL_Mode
	{
		None
	}

	public class AnaylzeResult
	{
		public bool errorGlobal;
		public List<string> outputLstGlobal = new List<string>();
	}

	public class Compiler
	{
		public OEL_Mode Mode;
		public int MaxVolatileVariableCount;
		public int MaxPersitentVariableCount;
		public int MaxEventListCount;
		public int MaxStepCount;

		/// <summary>
		/// Compiles the lines into oelData.eventListContainer. eventLst gets the list of event lists
		/// ("name=id"), output the messages, dump one line per step. Returns false on any error;
		/// analyzeResult then holds the messages.
		/// </summary>
		public bool Compile(string[] lines, ref AnaylzeResult analyzeResult, ref OelData oelData, ref string eventLst,
			ref string output, ref string dump, object options)
		{
			OelParser parser = new OelParser();
			parser.Parse(lines);
			List<string> errors = parser.Errors;
			CheckLimit(errors, "event lists", parser.EventLists.Count, MaxEventListCount);
			CheckLimit(errors, "steps", parser.Steps.Count, MaxStepCount);
			CheckLimit(errors, "variables", parser.Variables.Count, MaxVolatileVariableCount);
			CheckLimit(errors, "persistent variables", parser.PersistentVariables.Count, MaxPersitentVariableCount);

			oelData.eventListContainer.Clear();
			for (int i = 0; i < parser.EventLists.Count; i++)
			{
				int first = i < parser.EventListStart.Count ? parser.EventListStart[i] : parser.Steps.Count;
				int next = i + 1 < parser.EventListStart.Count ? parser.EventListStart[i + 1] : parser.Steps.Count;
				oelData.eventListContainer.AddEventList(parser.EventLists[i], parser.Steps.GetRange(first, next - first));
			}
			oelData.eventListContainer.SetProgram(parser.Steps);

			StringBuilder lists = new StringBuilder();
			for (int i = 0; i < parser.EventLists.Count; i++)
				lists.AppendFormat("{0}={1}\r\n", parser.EventLists[i], i);
			eventLst = lists.ToString();

			StringBuilder steps = new StringBuilder();
			for (int i = 0; i < parser.Steps.Count; i++)
				steps.AppendFormat("{0,5}: {1,3} {2}\r\n", i, parser.Steps[i].Opcode, parser.Steps[i].Text);
			dump = steps.ToString();

			analyzeResult.errorGlobal = errors.Count != 0;
			analyzeResult.outputLstGlobal.AddRange(errors);
			output = errors.Count == 0
				? string.Format("{0} event lists, {1} steps, {2} variables, {3} persistent variables",
					parser.EventLists.Count, parser.Steps.Count, parser.Variables.Count, parser.PersistentVariables.Count)
				: string.Join("\r\n", errors.ToArray());
			return errors.Count == 0;
		}

		private static void CheckLimit(List<string> errors, string what, int count, int max)
		{
			if (max > 0 && count > max)
				errors.Add(string.Format("too many {0}: {1} (at most {2})", what, count, max));
		}
	}
}
