using System;

namespace vellanix
{
    internal class Program
    {
        static void Main ( string[] args )
        {
            DateTime huidigeDatum = DateTime.Now;
            DateTime geboorteDatum = huidigeDatum;
            // The value 18 is always overwritten by the calculated age.
            double huidigeLeeftijd = 18;
            string jeMagAlcoholDrinken = "Je mag alcohol drinken.";
            string jeMagNogGeenAlcohol = "Je mag nog geen alcohol. Wat wil je dan wel drinken?";
            string JeMagWaterDrinken = "Je hebt pech en krijgt alleen water.";
            double verschillendeJaren = 0;
            // Vraag aan de gebruiker om de datum in te voeren:
            Console.WriteLine ( "Voer je geboortedatum in(dd-mm-jjjj):" );
            // Hier wordt de datum van de gebruiker ingevuld:
            string invoer;
            while ( !DateTime.TryParse ( invoer = Console.ReadLine (), out geboorteDatum ) )
            {
                if ( invoer == null ) return;
                Console.WriteLine ( "Voer je geboortedatum in(dd-mm-jjjj):" );
            }
            // De huidige leeftijd wordt berekend:
            huidigeLeeftijd = ( ( ( DateTime.Now - geboorteDatum ).Days ) / 365.25 );
            // De toegevoegde jaren tot de volledige 18 jaar:
            verschillendeJaren = 18 - huidigeLeeftijd;
            // Als de leeftijd onder 18 jaar is dan krijgen ze deze tekst te zien:
            if ( DateTime.Now < geboorteDatum.AddYears ( 18 ) )
            {
                // Under 18 the adult message is overwritten with the age text, so the final
                // WriteLine always prints a verdict. The age is an unrounded double, so it prints
                // with decimals, for example 16.4997... years.
                jeMagAlcoholDrinken = "De leeftijd is " + huidigeLeeftijd + " jaren, " +
                    "Dit is jonger dan de 18 jaar, waarbij alcohol is toegestaan. ";
                 Console.WriteLine ( "Voer je geslacht in (jongen of meisje):" );
                string geslacht = Console.ReadLine ();
                if ( geslacht == "jongen" )
                {
                    // Hier is een lege regel toegevoegd:
                    Console.WriteLine ();
                    Console.WriteLine ( JeMagWaterDrinken );
                    { 
                        // Always true here: before the 18th birthday the age is below 18 too.
                        if (huidigeLeeftijd < 18) 
                        {
                            // AddYears(18) gives the exact birthday date, the one the verdict uses.
                            Console.WriteLine("Je mag pas alcohol drinken op de datum: " + (geboorteDatum.AddYears(18)).ToShortDateString());
                        }
                    }
                }
                else if ( geslacht == "meisje" )
                {
                    // Hier is een lege regel toegevoegd:
                    Console.WriteLine ();
                    Console.WriteLine ( jeMagNogGeenAlcohol );
                }
            }
                // This runs for every age. A gender other than exactly "jongen" or "meisje" (the
                // comparison is case-sensitive) prints only this verdict.
                Console.WriteLine ( jeMagAlcoholDrinken );
            
                Console.ReadKey ();
        }
    }
}
