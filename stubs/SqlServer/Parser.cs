// Part of the SQL Server stand-in: splits T-SQL into tokens and turns the known statements into
// actions on the Engine (the statement list is in Engine.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public enum TokenKind { Word, Identifier, String, Number, Variable, Symbol, End }

    public class Token
    {
        public TokenKind Kind;
        public string Text;
        public bool Is(string word) => (Kind == TokenKind.Word || Kind == TokenKind.Symbol) && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
    }

    public class Lexer
    {
        public readonly List<Token> Tokens = new List<Token>();

        public Lexer(string text)
        {
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < text.Length && text[i + 1] == '\''))
                {
                    i += c == '\'' ? 1 : 2;
                    var s = new StringBuilder();
                    while (true)
                    {
                        if (i >= text.Length) throw new SqlError(105, "Unclosed quotation mark after the character string.", 15);
                        if (text[i] == '\'' && i + 1 < text.Length && text[i + 1] == '\'') { s.Append('\''); i += 2; continue; }
                        if (text[i] == '\'') { i++; break; }
                        s.Append(text[i++]);
                    }
                    Add(TokenKind.String, s.ToString());
                }
                else if (c == '[' || c == '"')
                {
                    var close = c == '[' ? ']' : '"';
                    var s = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) throw new SqlError(105, "Unclosed quotation mark.", 15);
                        if (text[i] == close && i + 1 < text.Length && text[i + 1] == close) { s.Append(close); i += 2; continue; }
                        if (text[i] == close) { i++; break; }
                        s.Append(text[i++]);
                    }
                    Add(TokenKind.Identifier, s.ToString());
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    var start = i++;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '@' || text[i] == '#' || text[i] == '$')) i++;
                    var word = text.Substring(start, i - start);
                    Add(c == '@' ? TokenKind.Variable : TokenKind.Word, c == '@' ? word.Substring(1) : word);
                }
                else if (char.IsDigit(c))
                {
                    // Only whole numbers: 1.5 lexes as 1, a dot symbol and 5, where T-SQL reads a
                    // decimal.
                    var start = i;
                    while (i < text.Length && char.IsDigit(text[i])) i++;
                    Add(TokenKind.Number, text.Substring(start, i - start));
                }
                else
                {
                    Add(TokenKind.Symbol, c.ToString());
                    i++;
                }
            }
            Add(TokenKind.End, "");
        }

        private void Add(TokenKind kind, string text) => Tokens.Add(new Token { Kind = kind, Text = text });
    }

    public class Parser
    {
        private readonly List<Token> _tokens;
        private readonly Engine _engine;
        private readonly Session _session;
        private readonly Dictionary<string, object> _parameters;
        private int _position;

        public Parser(List<Token> tokens, Engine engine, Session session, Dictionary<string, object> parameters)
        {
            _tokens = tokens;
            _engine = engine;
            _session = session;
            _parameters = parameters;
        }

        private Token Peek => _tokens[_position];
        private Token Next() => _tokens[Math.Min(_position++, _tokens.Count - 1)];

        private SqlError Syntax() => new SqlError(102, $"Incorrect syntax near '{Peek.Text}'.", 15);

        private void Expect(string word)
        {
            if (!Peek.Is(word)) throw Syntax();
            _position++;
        }

        private bool Accept(string word)
        {
            if (!Peek.Is(word)) return false;
            _position++;
            return true;
        }

        private string Name()
        {
            if (Peek.Kind != TokenKind.Word && Peek.Kind != TokenKind.Identifier) throw Syntax();
            return Next().Text;
        }

        private List<string> DottedName()
        {
            var parts = new List<string> { Name() };
            while (Accept(".")) parts.Add(Name());
            return parts;
        }

        public List<Action<List<Result>>> ParseAll()
        {
            var statements = new List<Action<List<Result>>>();
            while (true)
            {
                while (Accept(";")) { }
                if (Peek.Kind == TokenKind.End || Peek.Is("END")) return statements;
                statements.Add(Statement());
            }
        }

        private Action<List<Result>> Statement()
        {
            var keyword = Next();
            switch (keyword.Kind == TokenKind.Word ? keyword.Text.ToUpperInvariant() : "")
            {
                case "USE":
                    var database = Name();
                    return r => r.Add(_engine.Use(_session, database));
                case "SELECT": return Select();
                case "UPDATE": return Update();
                case "RESTORE": return Restore();
                case "ALTER":
                    Expect("DATABASE");
                    var altered = Name();
                    Expect("SET");
                    while (Peek.Kind != TokenKind.End && !Peek.Is(";") && !Peek.Is("END")) _position++;
                    return r => r.Add(_engine.AlterDatabase(_session, altered));
                case "DROP":
                    Expect("DATABASE");
                    var dropped = Name();
                    return r => r.Add(_engine.Drop(_session, dropped));
                // No ELSE: a following ELSE is read as a new statement and gives a syntax error.
                case "IF":
                    var condition = Condition();
                    List<Action<List<Result>>> block;
                    if (Accept("BEGIN"))
                    {
                        block = ParseAll();
                        Expect("END");
                    }
                    else
                    {
                        block = new List<Action<List<Result>>> { Statement() };
                    }
                    return r => { if (condition(null)) block.ForEach(s => s(r)); };
                case "EXEC":
                case "EXECUTE":
                    // EXEC @rc = name and OUTPUT arguments are not parsed.
                    var procedure = string.Join(".", DottedName());
                    var args = new List<KeyValuePair<string, Func<Dictionary<string, object>, object>>>();
                    while (Peek.Kind != TokenKind.End && !Peek.Is(";") && !Peek.Is("END"))
                    {
                        var argName = "";
                        if (Peek.Kind == TokenKind.Variable && _tokens[_position + 1].Is("="))
                        {
                            argName = Next().Text;
                            Next();
                        }
                        // A bare word passed to a procedure is a string, as in "REG_DWORD".
                        var arg = Peek.Kind == TokenKind.Word && !Peek.Is("NULL") ? Constant(Next().Text) : Expression();
                        args.Add(new KeyValuePair<string, Func<Dictionary<string, object>, object>>(argName, arg));
                        if (!Accept(",")) break;
                    }
                    return r => _engine.Procedure(_session, procedure, args.Select(a => new KeyValuePair<string, object>(a.Key, a.Value(null))).ToList(), r);
                default:
                    _position--;
                    throw Syntax();
            }
        }

        private Action<List<Result>> Select()
        {
            var top = long.MaxValue;
            // TOP takes a bare number only; TOP (1) is a syntax error here, though T-SQL accepts
            // it.
            if (Accept("TOP"))
            {
                if (Peek.Kind != TokenKind.Number) throw Syntax();
                top = long.Parse(Next().Text);
            }
            var items = new List<(string name, Func<Dictionary<string, object>, object> value)>();
            do
            {
                var start = Peek;
                var value = Expression();
                // No AS aliases, * or ORDER BY: the column name is the last token of a plain
                // column reference, else empty.
                var name = (start.Kind == TokenKind.Word || start.Kind == TokenKind.Identifier) && !_tokens[_position - 1].Is(")") ? _tokens[_position - 1].Text : "";
                items.Add((name, value));
            } while (Accept(","));
            List<string> from = null;
            Func<Dictionary<string, object>, bool> where = row => true;
            if (Accept("FROM"))
            {
                from = DottedName();
                if (Accept("WHERE")) where = Condition();
            }
            return r =>
            {
                var source = from == null ? new List<Dictionary<string, object>> { null } : _engine.Table(_session, from);
                var rows = source.Where(where).Take((int)Math.Min(top, int.MaxValue)).ToList();
                var result = new Result
                {
                    Columns = items.Select(i => i.name).ToList(),
                    Rows = rows.Select(row => items.Select(i => i.value(row)).ToArray()).ToList()
                };
                result.RowCount = result.Rows.Count;
                r.Add(result);
            };
        }

        private Action<List<Result>> Update()
        {
            var table = DottedName();
            Expect("SET");
            var assignments = new List<(string column, Func<Dictionary<string, object>, object> value)>();
            do
            {
                var column = DottedName().Last();
                Expect("=");
                assignments.Add((column, Expression()));
            } while (Accept(","));
            Func<Dictionary<string, object>, bool> where = row => true;
            if (Accept("WHERE")) where = Condition();
            return r =>
            {
                var rows = _engine.Table(_session, table).Where(where).ToList();
                foreach (var row in rows)
                {
                    // Each assignment sees the values already set on the row: SET a = b, b = a
                    // with a 1 and b 2 leaves both 2, where SQL Server swaps them to 2 and 1.
                    foreach (var (column, value) in assignments)
                    {
                        // An unknown column fails only when some row matches; SQL Server rejects
                        // it before running.
                        if (!row.ContainsKey(column)) throw new SqlError(207, $"Invalid column name '{column}'.");
                        row[column] = value(row);
                    }
                }
                r.Add(new Result { RowCount = rows.Count });
            };
        }

        private Action<List<Result>> Restore()
        {
            Expect("DATABASE");
            var database = Peek.Kind == TokenKind.Variable ? Expression() : Constant(Name());
            Expect("FROM");
            Expect("DISK");
            Expect("=");
            var disk = Expression();
            var replace = false;
            var moves = new List<(Func<Dictionary<string, object>, object> logical, Func<Dictionary<string, object>, object> target)>();
            // Only REPLACE and MOVE follow WITH; any other restore option, such as RECOVERY, is a
            // syntax error.
            if (Accept("WITH"))
            {
                do
                {
                    if (Accept("REPLACE")) replace = true;
                    else if (Accept("MOVE"))
                    {
                        var logical = Expression();
                        Expect("TO");
                        moves.Add((logical, Expression()));
                    }
                    else throw Syntax();
                } while (Accept(","));
            }
            return r => r.Add(_engine.Restore(_session, Convert.ToString(database(null)), Convert.ToString(disk(null)), replace,
                moves.ToDictionary(m => Convert.ToString(m.logical(null)), m => Convert.ToString(m.target(null)), StringComparer.OrdinalIgnoreCase)));
        }

        private static Func<Dictionary<string, object>, object> Constant(object value) => row => value;

        /// <summary>
        /// Conditions support only AND of = and IS [NOT] NULL; OR, NOT, &lt;&gt;, EXISTS and the
        /// like are syntax errors.
        /// </summary>
        private Func<Dictionary<string, object>, bool> Condition()
        {
            var left = Predicate();
            while (Accept("AND"))
            {
                var first = left;
                var second = Predicate();
                left = row => first(row) && second(row);
            }
            return left;
        }

        private Func<Dictionary<string, object>, bool> Predicate()
        {
            var left = Expression();
            if (Accept("IS"))
            {
                var not = Accept("NOT");
                Expect("NULL");
                return row => (left(row) == null) != not;
            }
            Expect("=");
            var right = Expression();
            return row =>
            {
                var a = left(row);
                var b = right(row);
                if (a == null || b == null) return false;
                // Mixed number and string compare as text, so '01' = 1 is false here, while SQL
                // Server converts '01' to 1 and finds it true; strings match without regard to
                // case whatever the collation.
                return a is string || b is string
                    ? string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase)
                    : Convert.ToInt64(a) == Convert.ToInt64(b);
            };
        }

        /// <summary>
        /// No operators: arithmetic and string concatenation are not parsed.
        /// </summary>
        private Func<Dictionary<string, object>, object> Expression()
        {
            var token = Next();
            switch (token.Kind)
            {
                case TokenKind.String: return Constant(token.Text);
                case TokenKind.Number: return Constant(long.Parse(token.Text));
                case TokenKind.Variable:
                    if (!_parameters.TryGetValue(token.Text, out var value))
                        throw new SqlError(137, $"Must declare the scalar variable \"@{token.Text}\".", 15);
                    return Constant(value);
                case TokenKind.Word when token.Is("NULL"):
                    return Constant(null);
                case TokenKind.Word when Peek.Is("("):
                    Next();
                    var args = new List<Func<Dictionary<string, object>, object>>();
                    if (!Accept(")"))
                    {
                        do args.Add(Expression()); while (Accept(","));
                        Expect(")");
                    }
                    return row => _engine.Function(_session, token.Text, args.Select(a => a(row)).ToList());
                case TokenKind.Word:
                case TokenKind.Identifier:
                    var column = token.Text;
                    while (Accept(".")) column = Name();
                    return row =>
                    {
                        if (row == null || !row.TryGetValue(column, out var v)) throw new SqlError(207, $"Invalid column name '{column}'.");
                        return v;
                    };
                default:
                    _position--;
                    throw Syntax();
            }
        }
    }
}
