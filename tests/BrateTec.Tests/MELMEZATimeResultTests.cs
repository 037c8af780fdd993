/*
 * Creates 300 MELMEZATimeResult objects and checks each against the duration ranges and name table
 * below, then checks across all of them that ids are unique and that all three distances and all
 * six country and gender pairs occur.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrateTec.Model;
using Xunit;

namespace BrateTec.Tests
{
    public class MELMEZATimeResultTests
    {
        [Fact]
        public void NewResults_KeepEveryRuleOfTheSimulation()
        {
            // Allowed race duration in seconds per distance in metres, bounds inclusive; a 5000 m
            // result, for example, must last 742 to 2399 seconds.
            var sekunden = new Dictionary<int, (int Min, int Max)> { [5000] = (742, 2399), [10000] = (1570, 4199), [42195] = (7200, 17999) };
            var namen = new Dictionary<string, string>
            {
                ["Deutschland männlich"] = "Hans Hubert", ["Deutschland weiblich"] = "Sabine Schleicher",
                ["Schweiz männlich"] = "Urs Urgestein", ["Schweiz weiblich"] = "Dorli Dorle",
                ["Österreich männlich"] = "Jakob Gruber", ["Österreich weiblich"] = "Emilia Ersbacher"
            };
            var results = Enumerable.Range(0, 300).Select(i => new MELMEZATimeResult()).ToList();

            foreach (var result in results)
            {
                Assert.Equal("Laufen", result.SportsCategory);
                Assert.InRange((result.EndTime - result.StartTime).TotalSeconds, sekunden[result.DistanceMeter].Min, sekunden[result.DistanceMeter].Max);
                Assert.Equal(result.CreationDate, result.StartTime);
                // Age is counted by calendar year only, so 18 to 84 is compared against the
                // current year.
                Assert.InRange(DateTime.Now.Year - result.BirthYear, 18, 84);
                Assert.Null(result.MeasurePoint);

                // The key joins country and gender group, e.g. "Schweiz weiblich" gives first-name
                // base "Dorli" and last-name base "Dorle".
                string[] paar = namen[result.Country + " " + result.GenderGroup].Split(' ');
                Assert.StartsWith(paar[0], result.FirstName);
                // For FirstName "Dorli17" this yields "17", which must parse as an int and end the
                // last name as well, giving "Dorle17".
                string nummer = result.FirstName.Substring(paar[0].Length);
                Assert.True(int.TryParse(nummer, out _));
                Assert.Equal(paar[1] + nummer, result.LastName);
            }
            Assert.Equal(results.Count, results.Select(r => r.id).Distinct().Count());
            Assert.Equal(3, results.Select(r => r.DistanceMeter).Distinct().Count());
            Assert.Equal(6, results.Select(r => r.Country + r.GenderGroup).Distinct().Count());
        }
    }
}
