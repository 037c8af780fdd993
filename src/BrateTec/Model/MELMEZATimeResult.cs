/*
 * Fabricates one race result per instance. The constructor draws age, gender, distance, finish
 * time, country and a numbered name from a single Random, and the sender serializes the filled
 * object to JSON. The start time always equals the creation time, so only EndTime varies with the
 * drawn duration. Organisation is never assigned, so it stays null and is serialized as null.
 */
using System;

namespace BrateTec.Model
{
    public class MELMEZATimeResult
    {
        public Guid id { get; set; }
        public DateTime CreationDate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Organisation { get; set; }
        public string Country { get; set; }
        public string GenderGroup { get; set; }
        public int BirthYear { get; set; }
        public int DistanceMeter { get; set; }
        public string SportsCategory { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string MeasurePoint { get; set; }

        public MELMEZATimeResult()
        {
            var rnd = new Random();
            // Next excludes its upper bound, so ages run from 18 to 84. For example, age 30 gives
            // a birth year of the current year minus 30.
            int randAge = rnd.Next(18, 85);
            BirthYear = DateTime.Now.Year - randAge;

            this.id = Guid.NewGuid();
            this.CreationDate = DateTime.Now;

            // Next(1, 3) yields only 1 or 2, so one of the two cases always sets GenderGroup.
            // randGender is reused below to choose male or female names.
            int randGender = rnd.Next(1, 3);

            switch (randGender)
            {
                case 1:
                    {
                        GenderGroup = "männlich";
                        break;
                    }
                case 2:
                    {
                        GenderGroup = "weiblich";
                        break;
                    }
 
            }

            // Next returns minValue when both bounds are equal, so this is always 1. The category
            // is therefore always Laufen, and every randCategory check below is true.
            int randCategory = rnd.Next(1, 1);

            switch (randCategory)
            {
                case 1:
                    {
                        SportsCategory = "Laufen";
                        break;
                    }

            }

            // Next(1, 4) yields 1 to 3, which matches the three distance cases, so DistanceMeter,
            // StartTime and EndTime are always set.
            int randDistance = rnd.Next(1, 4);

            switch (randDistance)
            {
                case 1:
                    {
                        DistanceMeter = 5000;

                        if(randCategory == 1)
                        {
                            //Laufen
                            // Finish time in seconds, from 742 to 2399; for example, 742 s is
                            // about 12:22 for 5 km. The start is always the creation time.
                            int randLaufen = rnd.Next(742, 2400);
                            //Los geht der Lauf
                            StartTime = this.CreationDate;
                            EndTime = this.CreationDate.AddSeconds(randLaufen);
                        }

                        break;
                    }
                case 2:
                    {
                        DistanceMeter = 10000;
                        if (randCategory == 1)
                        {
                            //Laufen
                            //10km
                            int randLaufen = rnd.Next(1570, 4200);
                            //Los geht der Lauf
                            StartTime = this.CreationDate;
                            EndTime = this.CreationDate.AddSeconds(randLaufen);
                        }
                        break;
                    }
                case 3:
                    {
                        DistanceMeter = 42195;
                        if (randCategory == 1)
                        {
                            //Laufen
                            // 7200 to 17999 seconds means a marathon time between 2:00:00 and just
                            // under 5:00:00.
                            int randLaufen = rnd.Next(7200, 18000);
                            //Los geht der Lauf
                            StartTime = this.CreationDate;
                            EndTime = this.CreationDate.AddSeconds(randLaufen);
                        }
                        break;
                    }
            }

            // One number from 1 to 999999999 is appended to both names, so 42 gives Hans42
            // Hubert42. First and last name always carry the same number.
            int randomID = rnd.Next(1, 1000000000);

            // Next(1, 4) yields 1 to 3, so Country and both names are always set.
            int randCountry = rnd.Next(1, 4);

            switch (randCountry)
            {
                case 1:
                    {
                        Country = "Deutschland";
                        // randGender 1 takes the first pair of names. The else branch covers 2,
                        // the only other value drawn.
                        if(randGender == 1)
                        {
                            FirstName = "Hans" + randomID.ToString();
                            LastName = "Hubert" + randomID.ToString();
                        }
                        else
                        {
                            FirstName = "Sabine" + randomID.ToString();
                            LastName = "Schleicher" + randomID.ToString();
                        }

                        break;
                    }
                case 2:
                    {
                        Country = "Schweiz";
                        if (randGender == 1)
                        {
                            FirstName = "Urs" + randomID.ToString();
                            LastName = "Urgestein" + randomID.ToString();
                        }
                        else
                        {
                            FirstName = "Dorli" + randomID.ToString();
                            LastName = "Dorle" + randomID.ToString();
                        }
                        break;
                    }
                case 3:
                    {
                        Country = "Österreich";
                        if (randGender == 1)
                        {
                            FirstName = "Jakob" + randomID.ToString();
                            LastName = "Gruber" + randomID.ToString();
                        }
                        else
                        {
                            FirstName = "Emilia" + randomID.ToString();
                            LastName = "Ersbacher" + randomID.ToString();
                        }
                        break;
                    }
            }

        }


    }
}
