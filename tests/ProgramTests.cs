/*
 * Tests a console program end to end by starting its built dll as a child process, typing a birth
 * date and gender into standard input, and comparing the captured output with the expected Dutch
 * prompts and verdicts. Run builds and drives the process, while Oordeel rebuilds the expected age
 * line for under-18 answers. All dates are computed from today, so the expected results move with
 * the day the tests run.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Xunit;

namespace vellanix.Tests
{
    public class ProgramTests
    {
        const string Vraag = "Voer je geboortedatum in(dd-mm-jjjj):\n";
        const string Geslacht = "Voer je geslacht in (jongen of meisje):\n";
        /// <summary>
        /// About 16 years and 40 days old, so under 18 on any run day, and the extra 40 days keep
        /// it clear of a birthday.
        /// </summary>
        static readonly DateTime Minderjarig = DateTime.Today.AddYears ( -16 ).AddDays ( -40 );

        // Runs the built program with redirected input; its final ReadKey then throws after all the output.
        // In a terminal (script gives it one) the key after the answers ends it. Fout is typed before the date.
        static ( string Uit, int Code ) Run ( DateTime geboorte, string geslacht = "", bool terminal = false, string fout = "" )
        {
            var start = new ProcessStartInfo ( terminal ? "script" : "dotnet", terminal ? "-qec \"dotnet vellanix.dll\" /dev/null" : "vellanix.dll" ) { WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // Sets the Dutch locale so the program formats its age the way Oordeel's nl-NL culture
            // does.
            start.Environment["LC_ALL"] = "nl_NL.UTF-8";
            using var proces = Process.Start ( start );
            // The input is an optional bad entry, the date as dd-MM-yyyy, the gender line, then x;
            // the gender is sent even when the program never asks for it.
            proces.StandardInput.Write ( fout + geboorte.ToString ( "dd-MM-yyyy" ) + "\n" + geslacht + "\nx" );
            proces.StandardInput.Close ();
            // Reads all output before WaitForExit so a full pipe cannot block the child.
            string uit = proces.StandardOutput.ReadToEnd ();
            proces.WaitForExit ();
            return ( uit, proces.ExitCode );
        }

        /// <summary>
        /// Divides whole days by 365.25 and prints the result with a decimal comma; for example,
        /// 5884 days gives 16,1095….
        /// </summary>
        static string Oordeel ( DateTime geboorte ) => "De leeftijd is " + ( ( DateTime.Today - geboorte ).Days / 365.25 ).ToString ( new CultureInfo ( "nl-NL" ) ) +
            " jaren, Dit is jonger dan de 18 jaar, waarbij alcohol is toegestaan. \n";

        [Fact]
        public void VolwasseneMagDrinken ()
        {
            Assert.Equal ( Vraag + "Je mag alcohol drinken.\n", Run ( DateTime.Today.AddYears ( -30 ).AddDays ( -40 ) ).Uit );
            // A mistyped date asks again.
            Assert.Equal ( Vraag + Vraag + "Je mag alcohol drinken.\n", Run ( DateTime.Today.AddYears ( -30 ), fout: "31-31-2000\n" ).Uit );
        }

        [Fact]
        public void JongenKrijgtWaterEnDatum () =>
            Assert.Equal ( Vraag + Geslacht + "\nJe hebt pech en krijgt alleen water.\nJe mag pas alcohol drinken op de datum: " +
                Minderjarig.AddYears ( 18 ).ToString ( "dd-MM-yyyy" ) + "\n" + Oordeel ( Minderjarig ), Run ( Minderjarig, "jongen" ).Uit );

        [Fact]
        public void MeisjeWordtGevraagdWatZeWilDrinken () =>
            Assert.Equal ( Vraag + Geslacht + "\nJe mag nog geen alcohol. Wat wil je dan wel drinken?\n" + Oordeel ( Minderjarig ), Run ( Minderjarig, "meisje" ).Uit );

        [Fact]
        public void AnderGeslachtKrijgtAlleenOordeel () =>
            Assert.Equal ( Vraag + Geslacht + Oordeel ( Minderjarig ), Run ( Minderjarig, "Jongen" ).Uit );

        [Fact]
        public void AchttiendeVerjaardagTeltAlsVolwassen ()
        {
            // Turning 18 today already allows drinking, while someone born 18 years before
            // tomorrow is told that tomorrow is the date.
            Assert.Equal ( Vraag + "Je mag alcohol drinken.\n", Run ( DateTime.Today.AddYears ( -18 ) ).Uit );
            DateTime morgen = DateTime.Today.AddDays ( 1 );
            Assert.EndsWith ( "op de datum: " + morgen.ToString ( "dd-MM-yyyy" ) + "\n" + Oordeel ( morgen.AddYears ( -18 ) ), Run ( morgen.AddYears ( -18 ), "jongen" ).Uit );
        }

        [Fact]
        public void WachtOpEenToetsEnEindigtMetNul ()
        {
            var ( uit, code ) = Run ( Minderjarig, "meisje", terminal: true );
            // Under script the terminal turns newlines into \r\n and echoes the typed x, and exit
            // code 0 shows ReadKey returned normally.
            Assert.EndsWith ( "toegestaan. \r\nx", uit );
            Assert.Equal ( 0, code );
        }
    }
}
