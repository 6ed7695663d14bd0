// Part of the game server's stand-in: the reply file. Each line "CG_Name -> GC_Name {json}" says: when the client sends
// CG_Name, send it GC_Name with those values. Several lines for one CG_Name are sent in the file's order; several files
// (one a part of the game) are read one after another, so their lines for one CG_Name go out file by file.
// Blank lines and lines starting with '#' are skipped; so are lines naming a message class that the build does not
// hold (yet): each is listed in Skipped. "CG_Name {json} -> ..." answers only a request whose members hold those values
// (e.g. CG_JuBaoPen_Ask {"Action":1}: the draw, not the opening).
using System;
using System.Collections.Generic;
using System.IO;

public class ReplyBook
{
	readonly Dictionary<string, List<string>> m_Replies = new Dictionary<string, List<string>>();
	// the request's values a reply asks for (null: any), one a reply in m_Replies' order
	readonly Dictionary<string, List<Newtonsoft.Json.Linq.JObject>> m_Filters = new Dictionary<string, List<Newtonsoft.Json.Linq.JObject>>();

	public int Count { get; private set; }
	public readonly List<string> Skipped = new List<string>();

	public static ReplyBook Load(string path, MessageJson json)
	{
		return Load(new[] { path }, json);
	}

	public static ReplyBook Load(IEnumerable<string> paths, MessageJson json)
	{
		ReplyBook book = new ReplyBook();
		foreach (string path in paths)
		{
			book.Read(path, json);
		}
		return book;
	}

	void Read(string path, MessageJson json)
	{
		int number = 0;
		foreach (string raw in File.ReadAllLines(path))
		{
			number++;
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			int arrow = line.IndexOf("->");
			if (arrow < 0)
			{
				throw new FormatException(path + ":" + number + ": expected 'CG_Name -> GC_Name {json}'");
			}
			string request = line.Substring(0, arrow).Trim();
			Newtonsoft.Json.Linq.JObject filter = null;
			if (request.IndexOf(' ') > 0)
			{
				filter = Newtonsoft.Json.Linq.JObject.Parse(request.Substring(request.IndexOf(' ')));
				request = request.Substring(0, request.IndexOf(' '));
			}
			string reply = line.Substring(arrow + 2).Trim();
			string replyName = reply.Split(' ')[0];
			if (json.FindType(request) == null || json.FindType(replyName) == null)
			{
				Skipped.Add(path + ":" + number + ": no message class is named " + (json.FindType(request) == null ? request : replyName));
				continue;
			}
			json.FromLine(reply);
			List<string> list;
			if (!m_Replies.TryGetValue(request, out list))
			{
				list = new List<string>();
				m_Replies[request] = list;
				m_Filters[request] = new List<Newtonsoft.Json.Linq.JObject>();
			}
			list.Add(reply);
			m_Filters[request].Add(filter);
			Count++;
		}
	}

	/// <summary>The replies to that request line ("CG_Name {json}"): those without values asked for, and those whose
	/// values the request holds.</summary>
	public IList<string> RepliesTo(string request, string requestLine)
	{
		List<string> list;
		if (!m_Replies.TryGetValue(request, out list))
		{
			return Array.Empty<string>();
		}
		Newtonsoft.Json.Linq.JObject sent = null;
		List<string> found = new List<string>();
		for (int i = 0; i < list.Count; i++)
		{
			Newtonsoft.Json.Linq.JObject filter = m_Filters[request][i];
			if (filter != null)
			{
				sent = sent ?? Newtonsoft.Json.Linq.JObject.Parse(requestLine.Substring(requestLine.IndexOf('{')));
				bool holds = true;
				foreach (var member in filter)
				{
					holds &= Newtonsoft.Json.Linq.JToken.DeepEquals(sent[member.Key], member.Value);
				}
				if (!holds)
				{
					continue;
				}
			}
			found.Add(list[i]);
		}
		return found;
	}

	public IList<string> RepliesTo(string request)
	{
		List<string> list;
		return m_Replies.TryGetValue(request, out list) ? list : (IList<string>)Array.Empty<string>();
	}
}
