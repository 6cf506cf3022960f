using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace JSON_Formatter
{
    /// <summary>
    /// Runs once with no form; the process ends when Main returns.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These must run before any window, including the error message box, is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //Grab clipboard text and strip leading/trailing whitespace (of which there should be none but, hmm...)
            string raw_json                  = Clipboard.GetText().Trim();

            //If the clipboard is empty, exit early
            if (raw_json.Length == 0) { Application.Exit(); return; }

            //Put everything else in a try/catch block
            try
            {
                //Format clipboard text as JSON
                string formatted_json = Prettify_JSON(raw_json);

                //Clear clipboard
                Clipboard.Clear();

                //Rebind clipboard value to formatted JSON
                Clipboard.SetDataObject(formatted_json, true);
            }
            catch (Exception e)
            {
                //Error details are best left visible
                MessageBox.Show($"An error occurred while formatting the JSON.{Environment.NewLine}{Environment.NewLine}{e.Message}", "JSON Formatter");
            }
        }

        public static string Prettify_JSON(string raw_json)
        {
            // Streaming token by token keeps the input's own values and order instead of building
            // an object model first.
            using (var stringReader = new StringReader(raw_json))
            using (var stringWriter = new StringWriter())
            {
                var jsonReader = new JsonTextReader(stringReader) { DateParseHandling = DateParseHandling.None };
                var jsonWriter = new JsonTextWriter(stringWriter) { Formatting = Formatting.Indented };
                // WriteToken reads the reader to its end, so malformed input and any text after
                // the first value both throw and reach the caller's catch.
                jsonWriter.WriteToken(jsonReader);
                return stringWriter.ToString();
            }
        }
    }
}
