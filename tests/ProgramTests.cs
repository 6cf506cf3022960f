/*
 * Checks that Program.Main rewrites clipboard JSON in indented form and leaves blank clipboard
 * text alone, and that Program.Prettify_JSON rejects text that is not exactly one JSON value. The
 * clipboard tests set the clipboard, run Main, then read the clipboard back.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace JSON_Formatter
{
    public class ProgramTests
    {
        static void Run_Main()
        {
            // Main is non-public, static and takes no parameters, so it is invoked with a null
            // target and no arguments.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void Main_puts_indented_JSON_on_the_clipboard()
        {
            Clipboard.SetText(" \n{\"b\":[1,[2,\"x\"]],\"when\":\"2024-05-01T12:00:00+02:00\",\"a\":null}\n ");

            Run_Main();

            // Output keeps key order, indents by two spaces, drops the surrounding whitespace and
            // keeps the offset date string as written.
            string expected = "{\n  \"b\": [\n    1,\n    [\n      2,\n      \"x\"\n    ]\n  ],\n  \"when\": \"2024-05-01T12:00:00+02:00\",\n  \"a\": null\n}";
            Assert.Equal(expected.Replace("\n", Environment.NewLine), Clipboard.GetText());
        }

        [Fact]
        public void Main_leaves_a_blank_clipboard_as_it_was()
        {
            Clipboard.SetText(" \t ");

            Run_Main();

            Assert.Equal(" \t ", Clipboard.GetText());
        }

        [Theory]
        [InlineData("{\"a\":")]
        [InlineData("{\"a\":1} x")]
        public void Prettify_JSON_throws_on_text_that_is_not_one_JSON_value(string raw_json)
        {
            // The first input is truncated and the second has text after a complete object;
            // ThrowsAny also accepts subclasses of JsonException.
            Assert.ThrowsAny<JsonException>(() => Program.Prettify_JSON(raw_json));
        }
    }
}
