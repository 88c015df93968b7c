/*
 * Defines the worker's outgoing message types, each a data_header subclass tagged with its own
 * eMessageType through the base constructor and turned into text by ToJson. Most ToJson methods
 * fill a template written with single quotes, pass it through the inherited ReplaceGuid,
 * substitute field values, and then turn every single quote into a double quote. String fields
 * that go through JsonEscape are inserted after that swap, so their apostrophes survive; any text
 * inserted before the swap has its apostrophes turned into double quotes. sm_task_analysis_failure
 * instead parses a text with '#' markers against a space-separated value list into per-kind lists,
 * and writes one array for each kind that has values.
 */
using System;
using Solver;
using Solver.JSON;

namespace SolverM.Worker
{
    public class light_button : data_header, ITcpStream
    {
        /// <summary>
        /// Written without quotes, so it appears in the JSON as a number.
        /// </summary>
        public int number = 0;
        public light_button() : base(eMessageType.light_button)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'light_button': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'number': $number$\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$number$", number.ToString());
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class set_text : data_header, ITcpStream
    {
        public int line = 0;
        public int column = 0;
        public string text = null;
        public set_text() : base(eMessageType.set_text)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'set_text': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'line': $line$,\r\n" +
                        "    'column': $column$,\r\n" +
                        "    'text': '$text$'\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            // line and column go in as unquoted integers, so they appear as JSON numbers.
            js = js.Replace("$line$", line.ToString());
            js = js.Replace("$column$", column.ToString());
            // text is escaped and inserted after the quote swap, and a null text removes the
            // placeholder and leaves an empty string.
            js = js.Replace("'", "\"");
            js = js.Replace("$text$", JsonEscape(text));
            return js;
        }
    }
    public class end_of_calculation : data_header, ITcpStream
    {
        /// <summary>
        /// status, n and m are written as unquoted integers and default to 0 when never set.
        /// </summary>
        public int status;
        public int n;
        public int m;
        public end_of_calculation() : base(eMessageType.end_of_calculation)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'end_of_calculation': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'status': $status$,\r\n" +
                        "    'n': $n$,\r\n" +
                        "    'm': $m$\r\n" +
            "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$status$", status.ToString());
            js = js.Replace("$n$", n.ToString());
            js = js.Replace("$m$", m.ToString());
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class set_progress : data_header, ITcpStream
    {
        /// <summary>
        /// Declared with new, so it hides a value member inherited from data_header; ToJson writes
        /// this field, while code holding a data_header reference sees the inherited one.
        /// </summary>
        public new int value = 0;
        public set_progress() : base(eMessageType.set_progress)
        {

        }
        public string ToJson()
        {
            // The root key is task_progress, not the class name.
            string js = "{\r\n" +
                        "  'task_progress':\r\n" +
                        "  {\r\n" +
                        "    'guid':'$guid$',\r\n" +
                        "    'value':$value$\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$value$", value.ToString());
            js = js.Replace("'", "\"");
            return js;
        }
        /// <summary>
        /// Reads the status entry through the inherited JsonParse and converts that text to a
        /// LibCalcState with LibGlob.ParseEnum; the value field plays no part.
        /// </summary>
        public LibCalcState get_actual_state()
        {
            return LibGlob.ParseEnum<LibCalcState>(JsonParse("status"));
        }

    }
    public class tcp_client_message : data_header, ITcpStream
    {
        public string message = null;
        public LibEventSolverApiArgs args;
        public tcp_client_message() : base(eMessageType.send_tcp_client_state)
        {
            args = new LibEventSolverApiArgs();
        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'tcp_client_message': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'message': '$message$'\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            // The quotes are swapped before the escaped message is inserted, so apostrophes in the
            // message are kept as they are.
            js = js.Replace("'", "\"");
            js = js.Replace("$message$", JsonEscape(message));
            return js;
        }
    }
    public class send_message : data_header, ITcpStream
    {
        public string message = null;
        public LibEventSolverApiArgs args;
        public send_message() : base(eMessageType.send_message)
        {
            args = new LibEventSolverApiArgs();
        }
        public string ToJson()
        {
            // The whole body comes from args.ToJson(), so the guid replacement and the quote swap
            // below only act on what that output contains.
            string js = args.ToJson();
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class get_text : data_header, ITcpStream
    {
        public int id;
        public string message;
        public get_text() : base(eMessageType.get_text)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'get_text': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'id': $id$,\r\n" +
                        "    'message': $message$\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$id$", id.ToString());
            // message goes in without surrounding quotes, so it must already be a JSON value;
            // because this runs before the quote swap, any apostrophe in it becomes a double
            // quote, and a null message just removes the placeholder.
            js = js.Replace("$message$", message);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class new_log_bat_data : data_header, ITcpStream
    {
        public int number = 0;
        public new_log_bat_data() : base(eMessageType.new_log_bat_data)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'new_log_bat_data':\r\n" +
                        "  {\r\n" +
                        "    'guid':'$guid$',\r\n" +
                        "    'number':$number$\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$number$", number.ToString());
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class set_numer_to_text : data_header, ITcpStream
    {
        public int status = 0;
        public int short1 = 0;
        public double value = 0;
        public string message = null;
        public set_numer_to_text() : base(eMessageType.set_numer_to_text)
        {

        }
        public string ToJson()
        {
            // status, short1 and value sit inside quotes in the template, so they arrive as JSON
            // strings, not numbers.
            string js = "{\r\n" +
                        "  'set_numer_to_text': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'status': '$status$',\r\n" +
                        "    'short1': '$short1$',\r\n" +
                        "    'value': '$value$',\r\n" +
                        "    'message': $message$\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("$status$", status.ToString());
            js = js.Replace("$short1$", short1.ToString());
            // double.ToString follows the current culture, so 2.5 can come out as 2,5 where the
            // decimal separator is a comma.
            js = js.Replace("$value$", value.ToString());
            // As in get_text, message is inserted unquoted and before the quote swap.
            js = js.Replace("$message$", message);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class trace : data_header, ITcpStream
    {
        public trace() : base(eMessageType.trace)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'trace': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            // Only the guid is sent; the receiver tells the message kind by the root key alone.
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class write_text_to_log : data_header, ITcpStream
    {
        public write_text_to_log() : base(eMessageType.write_text_to_log)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'write_text_to_log': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class set_kill : data_header, ITcpStream
    {
        public set_kill() : base(eMessageType.set_kill)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'set_kill': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class show_err_warn : data_header, ITcpStream
    {
        public string message = null;
        public show_err_warn() : base(eMessageType.show_err_warn)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'show_err_warn': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "    'message': '$message$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            js = js.Replace("$message$", JsonEscape(message));
            return js;
        }
    }
    public class sm_task_analysis_failure : data_header, ITcpStream
    {
        /// <summary>
        /// Pairs one parameter kind with its values; the second constructor keeps the given list
        /// itself, so later changes to that list show through.
        /// </summary>
        public class parameter_values
        {
            public eParameters parameter = 0;
            public System.Collections.Generic.List<string> values = null;
            public parameter_values()
            {
                values = new System.Collections.Generic.List<string>();
            }
            public parameter_values(eParameters parameter, System.Collections.Generic.List<string> values)
            {
                this.parameter = parameter;
                this.values = values;
            }
        }
        /// <summary>
        /// Filled by val_parse with one list per eParameters member; the constructor creates every
        /// key, so a lookup by any member finds a list.
        /// </summary>
        public System.Collections.Generic.Dictionary<eParameters, System.Collections.Generic.List<string>> dic;
        public int id = 0;
        public string type = null;
        /// <summary>
        /// Space-separated values, matched in order to the '#' markers of the loaded text.
        /// </summary>
        public string parameters = null;
        /// <summary>
        /// Overwritten by ToJson with the text loaded for id.
        /// </summary>
        public string text = null;

        public sm_task_analysis_failure() : base(eMessageType.sm_error)
        {

            dic = new System.Collections.Generic.Dictionary<eParameters, System.Collections.Generic.List<string>>();
            foreach (eParameters item in System.Enum.GetValues(typeof(eParameters)))
            {
                dic[item] = new System.Collections.Generic.List<string>();
            }
        }
        /// <summary>
        /// Both arguments must be non-null, or Split throws. Lists are only appended to and never
        /// cleared, so each call adds to what earlier calls found.
        /// </summary>
        public void val_parse(string p_arr_mes, string p_arr_val)
        {
            string[] split_message = { "#" };
            // When the text ends in '#', a space is added so that the final marker yields a
            // non-empty piece. Without it, RemoveEmptyEntries would drop that marker and its value
            // would never be read; for example, "Node #" becomes "Node # " and splits to ["Node ",
            // " "].
            if (p_arr_mes.LastIndexOf(split_message[0]) + 1 == p_arr_mes.Length)
            {
                p_arr_mes += " ";
            }
            // If the text starts with '#', the empty first piece is removed, so entry 0 is the
            // first marker's segment and that marker is not read.
            string[] aMes = p_arr_mes.Split(split_message, StringSplitOptions.RemoveEmptyEntries);
            // The same array is reused as the separator; empty runs are dropped, so "4  7" gives
            // ["4", "7"].
            split_message[0] = " ";
            string[] aVal = p_arr_val.Split(split_message, StringSplitOptions.RemoveEmptyEntries);

            if (aVal.Length > 0)
            {
                string strGuid = null;
                string strVal = null;
                // Entry 0 is the text before the first '#', so markers start at index 1. Markers
                // beyond the number of space-separated values are skipped.
                for (int i = 1; i < aMes.Length && i <= aVal.Length; i++)
                {
                    // Padding with two spaces keeps Substring from failing on short segments: "03
                    // in surface" gives "03", while a bare "5" gives "5 " and falls to the default
                    // case.
                    strGuid = aMes[i] + "  ";
                    strGuid = strGuid.Substring(0, 2);

                    strVal = aVal[i - 1];


                    // For ids 10701 to 10743, every marker receives the whole unsplit value string
                    // instead of its own entry.
                    if ((id > 10700) && (id < 10744))
                    {
                        strVal = p_arr_val;
                    }

                    // Codes 01 to 10 pick the listed kinds; any other two characters, padded ones
                    // included, go to parameters_numbers.
                    switch (strGuid)
                    {
                        case "01": dic[eParameters.parameters_nodes].Add(strVal); break;
                        case "02": dic[eParameters.parameters_1D_elements].Add(strVal); break;
                        case "03": dic[eParameters.parameters_2D_elements].Add(strVal); break;
                        case "04": dic[eParameters.parameters_3D_elements].Add(strVal); break;
                        case "05": dic[eParameters.parameters_members].Add(strVal); break;
                        case "06": dic[eParameters.parameters_surfaces].Add(strVal); break;
                        case "07": dic[eParameters.parameters_solids].Add(strVal); break;
                        case "08": dic[eParameters.parameters_lines].Add(strVal); break;
                        case "09": dic[eParameters.parameters_directions].Add(strVal); break;
                        case "10": dic[eParameters.parameters_load_cases].Add(strVal); break;
                        default: dic[eParameters.parameters_numbers].Add(strVal); break;
                    }
                }

                // When the text has no markers at all and id is 10128, the first value is still
                // recorded as a number.
                if ((message_type == eMessageType.sm_error) &&
                   (aMes.Length == 1) &&
                   (id == 10128))
                {
                    dic[eParameters.parameters_numbers].Add(aVal[0]);
                }
            }
        }
        /// <summary>
        /// Returns an empty string for a kind with no values. Otherwise it returns a new line, four
        /// spaces and the kind's array with a trailing comma; for example, parameters_nodes with
        /// ["1", "x"] gives "parameters_nodes":[1,"x"],.
        /// </summary>
        public string ParametersToString(eParameters p)
        {
            string js = p.ToString();
            System.Collections.Generic.List<string> values = dic[p];
            string jsv = "";
            if (values == null)
                return jsv;
            if (values.Count == 0)
                return jsv;
            jsv = System.Environment.NewLine + "    ";
            jsv += "\"" + js.Trim() + "\"";
            jsv += ":[";
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0)
                    jsv += ",";
                // Directions are always quoted. Every other kind is quoted only when
                // double.TryParse fails.
                if ((p == eParameters.parameters_directions) ||
                     (!double.TryParse(values[i], out _)))
                {
                    jsv += "\"";
                    jsv += values[i];
                    jsv += "\"";
                }
                else
                    jsv += values[i];
            }
            // The trailing comma lets ToJson append the type entry after the last array without
            // tracking which kind came last.
            jsv += "],";
            return jsv;
        }

        /// <summary>
        /// Loads the text for id, parses it against parameters, then writes guid, id, the non-empty
        /// arrays and finally type; the loaded text itself is not written. Each call runs val_parse
        /// again, so a second call repeats every value.
        /// </summary>
        public string ToJson()
        {
            text = LibGlob.LoadString(id);
            // Turns literal backslash-n pairs in the loaded text into real line breaks before
            // parsing.
            text = text.Replace("\\n", "\n");
            val_parse(text, parameters);
            string js = "{";
            js += System.Environment.NewLine + "  'task_analysis_failure': ";
            js += System.Environment.NewLine + "  {";
            js += System.Environment.NewLine + "    'guid': '$guid$',";
            js += System.Environment.NewLine + "    'id': $id$,";
            js = ReplaceGuid(js);
            js = js.Replace("$id$", id.ToString());
            js = js.Replace("$type$", type);
            foreach (eParameters item in System.Enum.GetValues(typeof(eParameters)))
            {
                js += ParametersToString(item);
            }
            // Strips the prefix from all text built so far, so keys become nodes, load_cases and
            // so on; a value containing that prefix is shortened as well.
            js = js.Replace("parameters_", "");
            // type comes last and has no trailing comma, which closes the run of comma-terminated
            // entries; a null type leaves an empty string.
            js += System.Environment.NewLine + "    'type': '$type$'";
            js = js.Replace("$type$", type);
            js += System.Environment.NewLine;
            js += "  }\r\n" +
                  "}";
            // This swap also reaches parameter values, so an apostrophe inside a value becomes a
            // double quote.
            js = js.Replace("'", "\"");
            return js;
        }

    }
    public class show_dim_err : data_header, ITcpStream
    {
        public show_dim_err() : base(eMessageType.show_dim_err)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'show_dim_err': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            // As with trace, only the guid is sent.
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class show_error_yes_no : data_header, ITcpStream
    {
        public show_error_yes_no() : base(eMessageType.show_error_yes_no)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'show_error_yes_no': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class show_msg : data_header, ITcpStream
    {
        public show_msg() : base(eMessageType.show_msg)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'show_msg': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class dotaz : data_header, ITcpStream
    {
        public dotaz() : base(eMessageType.dotaz)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'dotaz': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class get_name : data_header, ITcpStream
    {
        public get_name() : base(eMessageType.get_name)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'get_name': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
    public class show_dyn_info : data_header, ITcpStream
    {
        public show_dyn_info() : base(eMessageType.show_dyn_info)
        {

        }
        public string ToJson()
        {
            string js = "{\r\n" +
                        "  'show_dyn_info': \r\n" +
                        "  {\r\n" +
                        "    'guid': '$guid$',\r\n" +
                        "  }\r\n" +
                        "}";
            // Like the other guid-only messages, only the guid and the root key are sent.
            js = ReplaceGuid(js);
            js = js.Replace("'", "\"");
            return js;
        }
    }
}
