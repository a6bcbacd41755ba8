/*
 * Rebuilds the shared mission table Config.AllMissions from scratch. It fills the table with
 * twenty OneMission records whose Id runs from 1 to 20 in list order. The method either empties an
 * existing list or creates a new one, then builds each record by setting fields on a fresh
 * instance and appending it. ManageMission reads this table in its Awake: it sizes its star array
 * from the count, loads saved stars per Id and looks records up by a StartMission's ID. So this
 * method must have filled the list before that scene object wakes. Fields that a record does not
 * assign keep OneMission's defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public  static class InitMissions   {



    /// <summary>
    /// Calling this again does not grow the table. The list is emptied first, so a second call
    /// still leaves exactly twenty records, not forty. An existing list object is kept and
    /// refilled, so holders of Config.AllMissions see the new contents. A OneMission fetched
    /// earlier, such as the one stored in Config.currentMISSION, is no longer an element after the
    /// clear.
    /// </summary>
    public static void setAllMissions() {
        
        if (Config.AllMissions != null) {
            if (Config.AllMissions.Count > 0) {
                Config.AllMissions.Clear();
            }
        }
        else Config.AllMissions = new List<OneMission>();



        OneMission one = new OneMission();
        // The Id doubles as the key for saved stars, because ManageMission reads PlayerPrefs
        // "mission_" plus the Id. Renumbering a mission therefore detaches the stars already
        // stored for it.
        one.Id = 1;
        // Type 31 is shared with mission 20. The two differ in thresholds (10 and 5 here, 20 and
        // 10 there), in text and in opt1 (40 here, 96 there). Only this record also sets opt2.
        one.Type = 31;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 10;
        one.star2 = 5;
        one.starsigne3 = ">";
        one.starsigne2 = ">";
        one.starmsg = "Timeleft";
        one.starunite = "sec";
        one.line1 = "Emergency Car";
        one.line2 = "Help the victims";
        one.introCam1 = "There is a car accident";
        one.introCam2 = "Go to this location";
        one.introCam3 = "And rescue the victims";
        one.opt1 = 40;
        one.opt2 = 1;

        // isGyrophare is set on missions 1, 5, 8, 11, 12, 13, 17 and 20. For these, ManageMission
        // calls SetForceGyro(true) on the player's GyroManage when the mission launches.
        one.isGyrophare = true;
        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 2;
        // Type 32 is used by missions 2, 9 and 15. They share every star and text field and differ
        // only in the title (line1) and in opt1, which is 1, 2 and 3.
        one.Type = 32;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 2;
        one.star2 = 1;
        one.starmsg = "Stars collected";
        one.starunite = "";
        one.starsigne2 = "=";
        one.starsigne3 = "=";
        one.line1 = "Speed Radar";
        one.line2 = "Chase and arrest the car";
        one.introCam1 = "Speed checked by radar";
        one.introCam2 = "Chase and arrest the car";
        one.introCam3 = "Using force if needed";
        one.opt1 = 1;

        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 3;
        one.Type = 8;
        one.HasSB = false;
        one.TypeSB = 0;
        // The thresholds 30 and 45 are repeated in opt1 and opt2 below. Missions 5, 14 and 17
        // follow the same pattern with 25/35, 30/45 and 30/40. Changing one pair without the other
        // leaves them out of step.
        one.star3 = 30;
        one.star2 = 45;
        // No starsigne2 or starsigne3 is assigned here, so both keep their defaults. The same
        // holds for missions 4, 5, 8, 10, 14, 16 and 17.
        one.starmsg = "Max Distance";
        one.starunite = "m";
        one.line1 = "Police Copter Chase";
        one.line2 = "Follow the Police Copter";
        one.introCam1 = "Training to keep up with helicopter";
        one.introCam2 = "during police chases !";
        one.introCam3 = "Don't get outrun";
        one.opt1 = 30;
        one.opt2 = 45;

        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 4;
        one.Type = 5;
        one.HasSB = false;
        one.TypeSB = 0;
        // Missions 4, 10 and 16 share Type 5 and assign only star2 among the thresholds (45, 56
        // and 65), leaving star3 at its default. Their opt1 is 0, 1 and 0 respectively.
        one.star2 = 45;
        one.starmsg = "Time";
        one.starunite = "sec";
        one.opt1 = 0;
        one.line1 = "Police Slalom Church";
        one.line2 = "Finish the Slalom";
        one.introCam1 = "Finish the course";
        one.introCam2 = "as fast as possible";
        one.introCam3 = "Don't touch the cones !";
        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 5;
        one.Type = 8;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 25;
        one.star2 = 35;
        one.starmsg = "Max Distance";
        one.starunite = "m";
        one.line1 = "Protect President";
        one.line2 = "Escort The President";
        one.introCam1 = "Follow the president limousine !";
        one.introCam2 = "Don't get outrun";
        one.introCam3 = "And don't hit him !";
        one.opt1 = 25;
        one.opt2 = 35;

        one.isGyrophare = true;
        // opt3 = 1 together with isGyrophare is repeated exactly on mission 17. Missions 12 and 13
        // also set opt3 to 1, but with Type 25 rather than Type 8.
        one.opt3 = 1;

        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 6;
        one.Type = 24;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 1;
        one.star2 = 2;
        one.starsigne3 = "=";
        one.starsigne2 = "=";
        one.starmsg = "Position";
        one.starunite = "";
        // Type 24 appears only on this record. Its opt1 and opt2 are 1 and 4, and both thresholds
        // use "=" with an empty unit.
        one.opt1 = 1;
        one.opt2 = 4;

        one.line1 = "Race Opponent";
        one.line2 = "Finish the Race";
        one.introCam1 = "Be the first or the second";
        one.introCam2 = "Don't miss the checkpoints";
        one.introCam3 = "Good luck !";
        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 7;
        // Missions 7 and 19 share Type 27 and every field except the title and opt1, which is 48
        // here and 35 there. star3 is 0 with "=" and star2 is 3 with "<=".
        one.Type = 27;
        one.HasSB = false;
        one.TypeSB = 0;
        one.starsigne3 = "=";
        one.starsigne2 = "<=";
        one.star3 = 0;
        one.star2 = 3;
        one.starmsg = "Animals hit";
        one.starunite = "";
        one.line1 = "Dodge Animals";
        one.line2 = "Don't knock down the animals";
        one.introCam1 = "Go to the goal before time's up";
        one.introCam2 = "Don't hit the animals";
        one.introCam3 = "Drive safely !";
        one.opt1 = 48;

        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 8;
        // Type 19 appears only here. Of the thresholds, star3 is 0 and star2 is 50, with no sign
        // strings assigned, and opt1 is 1.
        one.Type = 19;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 0;
        one.star2 = 50;
        one.starmsg = "Time";
        one.starunite = "sec";

        one.line1 = "Wolfs";
        one.line2 = "Get the Wolves out of the property";
        one.introCam1 = "Get the Wolves out of the property";
        one.introCam2 = "by driving next to them";
        one.introCam3 = "But don't hurt them !";
        one.opt1 = 1;

        one.isGyrophare = true;
        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 9;
        one.Type = 32;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 2;
        one.star2 = 1;
        one.starmsg = "Stars collected";
        one.starunite = "";
        one.starsigne2 = "=";
        one.starsigne3 = "=";
        one.line1 = "Speed Radar 2";
        one.line2 = "Chase and arrest the car";
        one.introCam1 = "Speed checked by radar";
        one.introCam2 = "Chase and arrest the car";
        one.introCam3 = "Using force if needed";
        one.opt1 = 2;


        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 10;
        one.Type = 5;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star2 = 56;
        one.starmsg = "Time";
        one.starunite = "sec";
        one.opt1 = 1;
        one.line1 = "Pimp my ride";
        one.line2 = "Finish the Slalom";
        one.introCam1 = "Your car has been Pimp";
        one.introCam2 = "Speed is very high (240 km/h)";
        one.introCam3 = "Don't touch the grass !";
        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 11;
        // HasSB and TypeSB are not assigned here. This is the only one of the twenty records that
        // leaves them at OneMission's defaults.
        one.Type = 29;
        one.star3 = 0;
        one.star2 = 2;
        one.starsigne3 = "=";
        one.starsigne2 = "<=";
        one.starmsg = "Collision Cars";
        one.starunite = "";
        one.opt1 = 0;
        one.opt2 = 3;
        one.line1 = "Wrong Way";
        one.line2 = "Dodge the cars";
        one.introCam1 = "Go to the end of the bridge";
        one.introCam2 = "Dodge the cars";
        one.introCam3 = "Don't fall from the bridge";


        one.isGyrophare = true;
        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 12;
        // Missions 12 and 13 are identical apart from Id and title. Both are Type 25 with opt1 0,
        // opt2 3, opt3 1 and isGyrophare set, so an edit meant for both must be made twice.
        one.Type = 25;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 3;
        one.star2 = 2;
        one.starsigne3 = "=";
        one.starsigne2 = "=";
        one.starmsg = "Gangsters Crashed";
        one.starunite = "";
        one.opt1 = 0;
        one.opt2 = 3;
        one.opt3 = 1;
        one.line1 = "Destroy gangsters";
        one.line2 = "Stop all the gangsters";
        one.introCam1 = "Don't let the gangsters escape";
        one.introCam2 = "Make them crash";
        one.introCam3 = "before the end of the course !";



        one.isGyrophare = true;
        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 13;
        one.Type = 25;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 3;
        one.star2 = 2;
        one.starsigne3 = "=";
        one.starsigne2 = "=";
        one.starmsg = "Gangsters Crashed";
        one.starunite = "";
        one.opt1 = 0;
        one.opt2 = 3;
        one.opt3 = 1;
        one.line1 = "Destroy gangsters 2";
        one.line2 = "Stop all the gangsters";
        one.introCam1 = "Don't let the gangsters escape";
        one.introCam2 = "Make them crash";
        one.introCam3 = "before the end of the course !";

        one.isGyrophare = true;
        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 14;
        one.Type = 8;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 30;
        one.star2 = 45;
        one.starmsg = "Max Distance";
        one.starunite = "m";
        one.line1 = "Police Copter Chase 2";
        one.line2 = "Follow the Police Copter";
        one.introCam1 = "Training to keep up with helicopter";
        one.introCam2 = "during police chases !";
        one.introCam3 = "Don't get outrun";
        one.opt1 = 30;
        one.opt2 = 45;

        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 15;
        one.Type = 32;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 2;
        one.star2 = 1;
        one.starmsg = "Stars collected";
        one.starunite = "";
        one.starsigne2 = "=";
        one.starsigne3 = "=";
        one.line1 = "Speed Radar 3";
        one.line2 = "Chase and arrest the car";
        one.introCam1 = "Speed checked by radar";
        one.introCam2 = "Chase and arrest the car";
        one.introCam3 = "Using force if needed";
        one.opt1 = 3;


        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 16;
        one.Type = 5;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star2 = 65;
        one.starmsg = "Time";
        one.starunite = "sec";
        one.opt1 = 0;
        one.line1 = "Police Slalom Temple";
        one.line2 = "Finish the Slalom";
        one.introCam1 = "Finish the course";
        one.introCam2 = "as fast as possible";
        one.introCam3 = "Don't touch the cones !";
        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 17;
        one.Type = 8;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 30;
        one.star2 = 40;
        one.starmsg = "Max Distance";
        one.starunite = "m";
        one.line1 = "Protect President 2";
        one.line2 = "Escort The President";
        one.introCam1 = "Follow the president limousine !";
        one.introCam2 = "Don't get outrun";
        one.introCam3 = "And don't hit him !";
        one.opt1 = 30;
        one.opt2 = 40;

        one.isGyrophare = true;
        one.opt3 = 1;

        Config.AllMissions.Add(one);


        one = new OneMission();
        one.Id = 18;
        // Type 22 appears only here, and this is the only record that assigns none of opt1, opt2
        // or opt3.
        one.Type = 22;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 2;
        one.star2 = 1;
        one.starmsg = "Stars collected";
        one.starsigne3 = "=";
        one.starsigne2 = "=";
        one.starunite = "";


        one.line1 = "Obstacle Course";
        one.line2 = "Finish the course";
        one.introCam1 = "Get the stars";
        one.introCam2 = "and finish the obstacle course";
        one.introCam3 = "without crashing";


        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 19;
        one.Type = 27;
        one.HasSB = false;
        one.TypeSB = 0;
        one.starsigne3 = "=";
        one.starsigne2 = "<=";
        one.star3 = 0;
        one.star2 = 3;
        one.starmsg = "Animals hit";
        one.starunite = "";
        one.line1 = "Dodge Animals 2";
        one.line2 = "Don't knock down the animals";
        one.introCam1 = "Go to the goal before time's up";
        one.introCam2 = "Don't hit the animals";
        one.introCam3 = "Drive safely !";
        one.opt1 = 35;

        Config.AllMissions.Add(one);

        one = new OneMission();
        one.Id = 20;
        // This is the last record: Ids 1 to 20 sit at list positions 0 to 19. Appending a mission
        // with Id 21 after it keeps that offset of one, which ManageMission's position-indexed
        // star array relies on for matching counts.
        one.Type = 31;
        one.HasSB = false;
        one.TypeSB = 0;
        one.star3 = 20;
        one.star2 = 10;
        one.starsigne3 = ">";
        one.starsigne2 = ">";
        one.starmsg = "Timeleft";
        one.starunite = "sec";
        one.line1 = "Emergency Plane";
        one.line2 = "Help the victims";
        one.introCam1 = "There is a plane accident";
        one.introCam2 = "Go to this location";
        one.introCam3 = "And rescue the victims";
        one.opt1 = 96;

        one.isGyrophare = true;
        Config.AllMissions.Add(one);
    }
	
}
