// Stand-in for the ADO.NET providers System.Data.OleDb (Jet 4.0) and System.Data.SqlClient:
// the SQL the code gives stays as written; this turns it into SQLite's SQL.
//
// Jet: "double-quoted" and 'single-quoted' strings, #M/D/YYYY H:M:S# dates, TOP n, DELETE * FROM,
// DELETE t.col FROM, VALUES.col (the table [VALUES]), @@IDENTITY, IsNull(x), + on strings,
// ; terminators, positional ? and @name parameters (bound by position).
// SQL Server: @name parameters (bound by name).
// Every parameter becomes @p0, @p1, ...; the list of slots says which name each one had.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace StandIn.Data
{
	internal class SqlTranslator
	{
		enum Kind
		{
			Space,
			Word,
			String,
			JetString,
			Date,
			Number,
			Parameter,
			Symbol
		}

		class Token
		{
			public Kind Kind;
			public string Text;
			public int Depth;

			public Token(Kind kind, string text)
			{
				Kind = kind;
				Text = text;
			}
		}

		/// <summary>
		/// SQLite's SQL for the statement; slots gets one entry for each @pN (the original
		/// parameter name, or null for a ?).
		/// </summary>
		public static string Translate(string sql, SqlDialect dialect, out ArrayList slots)
		{
			ArrayList tokens = Tokenize(sql, dialect);
			if(dialect == SqlDialect.Jet)
			{
				RewriteJet(tokens);
			}
			slots = new ArrayList();
			Hashtable named = new Hashtable(StringComparer.OrdinalIgnoreCase);
			StringBuilder result = new StringBuilder();
			foreach(Token t in tokens)
			{
				if(t.Kind == Kind.Parameter)
				{
					if(t.Text == "?")
					{
						result.Append("@p" + slots.Count.ToString());
						slots.Add(null);
					}
					else
					{
						if(!named.ContainsKey(t.Text))
						{
							named[t.Text] = slots.Count;
							slots.Add(t.Text);
						}
						result.Append("@p" + ((int)named[t.Text]).ToString());
					}
				}
				else
				{
					result.Append(t.Text);
				}
			}
			return result.ToString();
		}

		static ArrayList Tokenize(string sql, SqlDialect dialect)
		{
			ArrayList tokens = new ArrayList();
			int i = 0;
			int depth = 0;
			while(i < sql.Length)
			{
				char c = sql[i];
				int start = i;
				Token token;
				if(char.IsWhiteSpace(c))
				{
					while(i < sql.Length && char.IsWhiteSpace(sql[i]))
						i++;
					token = new Token(Kind.Space, sql.Substring(start, i - start));
				}
				else if(c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					while(i < sql.Length && sql[i] != '\n')
						i++;
					token = new Token(Kind.Space, sql.Substring(start, i - start));
				}
				else if(c == '\'' || (c == '"' && dialect == SqlDialect.Jet))
				{
					i = EndOfQuoted(sql, i, c);
					token = new Token(c == '\'' ? Kind.String : Kind.JetString, sql.Substring(start, i - start));
				}
				else if(c == '"')
				{
					i = EndOfQuoted(sql, i, c);
					token = new Token(Kind.Word, sql.Substring(start, i - start));
				}
				else if(c == '[')
				{
					int end = sql.IndexOf(']', i);
					i = (end < 0) ? sql.Length : end + 1;
					token = new Token(Kind.Word, sql.Substring(start, i - start));
				}
				else if(c == '#' && dialect == SqlDialect.Jet)
				{
					int end = sql.IndexOf('#', i + 1);
					i = (end < 0) ? sql.Length : end + 1;
					token = new Token(Kind.Date, sql.Substring(start, i - start));
				}
				else if(c == '?')
				{
					i++;
					token = new Token(Kind.Parameter, "?");
				}
				else if(c == '@' && i + 1 < sql.Length && sql[i + 1] == '@')
				{
					i += 2;
					while(i < sql.Length && IsWordChar(sql[i]))
						i++;
					token = new Token(Kind.Word, sql.Substring(start, i - start));
				}
				else if(c == '@')
				{
					i++;
					while(i < sql.Length && IsWordChar(sql[i]))
						i++;
					token = new Token(Kind.Parameter, sql.Substring(start, i - start));
				}
				else if(char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
				{
					while(i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.'
						|| ((sql[i] == '-' || sql[i] == '+') && (sql[i - 1] == 'E' || sql[i - 1] == 'e'))))
						i++;
					token = new Token(Kind.Number, sql.Substring(start, i - start));
				}
				else if(IsWordChar(c))
				{
					while(i < sql.Length && IsWordChar(sql[i]))
						i++;
					token = new Token(Kind.Word, sql.Substring(start, i - start));
				}
				else
				{
					i++;
					if(i < sql.Length && ((c == '<' && (sql[i] == '>' || sql[i] == '=')) || (c == '>' && sql[i] == '=')
						|| (c == '!' && sql[i] == '=') || (c == '|' && sql[i] == '|')))
						i++;
					token = new Token(Kind.Symbol, sql.Substring(start, i - start));
				}
				if(token.Text == ")")
					depth--;
				token.Depth = depth;
				if(token.Text == "(")
					depth++;
				tokens.Add(token);
			}
			return tokens;
		}

		static int EndOfQuoted(string sql, int i, char quote)
		{
			i++;
			while(i < sql.Length)
			{
				if(sql[i] == quote)
				{
					if(i + 1 < sql.Length && sql[i + 1] == quote)
					{
						i += 2;
						continue;
					}
					return i + 1;
				}
				i++;
			}
			return i;
		}

		static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c > 127;
		}

		static bool Is(Token t, string word)
		{
			return t != null && t.Kind == Kind.Word && string.Compare(t.Text, word, true, CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>
		/// The index of the next (or previous, step -1) token that is not white space, or -1.
		/// </summary>
		static int Next(ArrayList tokens, int i, int step)
		{
			for(i += step; i >= 0 && i < tokens.Count; i += step)
			{
				if(((Token)tokens[i]).Kind != Kind.Space)
					return i;
			}
			return -1;
		}

		static Token At(ArrayList tokens, int i)
		{
			return (i < 0) ? null : (Token)tokens[i];
		}

		static void RewriteJet(ArrayList tokens)
		{
			// Literals first: "x" becomes 'x', #date# becomes 'yyyy-MM-dd HH:mm:ss'.
			foreach(Token t in tokens)
			{
				if(t.Kind == Kind.JetString)
				{
					string inner = t.Text.Substring(1, Math.Max(0, t.Text.Length - 2)).Replace("\"\"", "\"");
					t.Text = "'" + inner.Replace("'", "''") + "'";
					t.Kind = Kind.String;
				}
				else if(t.Kind == Kind.Date)
				{
					t.Text = "'" + JetDate(t.Text.Trim('#').Trim()) + "'";
					t.Kind = Kind.String;
				}
			}

			for(int i = 0; i < tokens.Count; i++)
			{
				Token t = (Token)tokens[i];
				if(t.Kind == Kind.Word && string.Compare(t.Text, "@@IDENTITY", true, CultureInfo.InvariantCulture) == 0)
				{
					t.Text = "last_insert_rowid()";
				}
				else if(Is(t, "VALUES") && Next(tokens, i, 1) == i + 1 && ((Token)tokens[i + 1]).Text == ".")
				{
					// VALUES.col names the table [VALUES].
					t.Text = "[VALUES]";
				}
				else if(Is(t, "IsNull") && At(tokens, Next(tokens, i, 1)) != null && At(tokens, Next(tokens, i, 1)).Text == "(")
				{
					// IsNull(x) becomes ((x) IS NULL).
					int open = Next(tokens, i, 1);
					int close = Matching(tokens, open);
					t.Text = "(";
					if(close > 0)
						((Token)tokens[close]).Text = ") IS NULL)";
				}
				else if(t.Kind == Kind.Symbol && t.Text == "+")
				{
					// + on a string literal joins strings.
					Token before = At(tokens, Next(tokens, i, -1));
					Token after = At(tokens, Next(tokens, i, 1));
					if((before != null && before.Kind == Kind.String) || (after != null && after.Kind == Kind.String))
						t.Text = "||";
				}
				else if(Is(t, "DELETE"))
				{
					// DELETE * FROM t and DELETE t.col FROM t delete rows of t.
					int j = Next(tokens, i, 1);
					if(j > 0 && !Is(At(tokens, j), "FROM"))
					{
						int from = j;
						while(from < tokens.Count && !(Is(At(tokens, from), "FROM") && ((Token)tokens[from]).Depth == t.Depth))
							from++;
						if(from < tokens.Count)
							tokens.RemoveRange(i + 1, from - i - 1);
						tokens.Insert(i + 1, new Token(Kind.Space, " "));
						((Token)tokens[i + 1]).Depth = t.Depth;
					}
				}
				else if(Is(t, "TOP"))
				{
					RewriteTop(tokens, i);
				}
			}

			// A closing ; (and the blanks around it) goes.
			int last = tokens.Count - 1;
			while(last >= 0 && (((Token)tokens[last]).Kind == Kind.Space || ((Token)tokens[last]).Text == ";"))
			{
				tokens.RemoveAt(last);
				last--;
			}
		}

		/// <summary>
		/// SELECT TOP n ... becomes SELECT ... LIMIT n.
		/// </summary>
		static void RewriteTop(ArrayList tokens, int i)
		{
			Token top = (Token)tokens[i];
			int previous = Next(tokens, i, -1);
			Token before = At(tokens, previous);
			if(!Is(before, "SELECT"))
				return;
			int number = Next(tokens, i, 1);
			if(number < 0 || ((Token)tokens[number]).Kind != Kind.Number)
				return;
			string count = ((Token)tokens[number]).Text;
			int depth = top.Depth;
			tokens.RemoveRange(i, number - i + 1);
			int end = i;
			while(end < tokens.Count)
			{
				Token t = (Token)tokens[end];
				if(t.Depth < depth || (t.Depth == depth && t.Text == ";"))
					break;
				end++;
			}
			// Before a closing ; or ) and the blanks ahead of it.
			while(end > i && ((Token)tokens[end - 1]).Kind == Kind.Space)
				end--;
			Token limit = new Token(Kind.Symbol, " LIMIT " + count);
			limit.Depth = depth;
			tokens.Insert(end, limit);
		}

		static int Matching(ArrayList tokens, int open)
		{
			int depth = ((Token)tokens[open]).Depth;
			for(int j = open + 1; j < tokens.Count; j++)
			{
				Token t = (Token)tokens[j];
				if(t.Text == ")" && t.Depth == depth)
					return j;
			}
			return -1;
		}

		/// <summary>
		/// A Jet date literal (month first) as SQLite keeps dates. As in Jet, a year of one or two
		/// digits is 1930-2029.
		/// </summary>
		static string JetDate(string text)
		{
			string[] formats = new string[] { "M/d/yyyy H:m:s", "M/d/yyyy H:m", "M/d/yyyy", "M/d/yyyy h:m:s tt",
				"M/d/y H:m:s", "M/d/y H:m", "M/d/y", "H:m:s", "H:m" };
			DateTime value = DateTime.ParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault);
			return StandInCommand.FormatDateTime(value);
		}
	}
}
