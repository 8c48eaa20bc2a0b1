/*
 * Checks a light module at one DALI address against the loopback controller. It covers the level
 * and colour queries sent on start, the command each digital input sends, how analog inputs become
 * bytes, and how feedback follows events. Feedback is a byte times 257, mapping 0–255 onto
 * 0–65535. SETARCLEVEL, SETCOLOUR and SETCOLOURTEMP resend whenever their analog inputs change
 * while held high.
 */
using Xunit;

namespace ZencontrolTests
{
    public class LightTests
    {
        [Fact]
        public void StartAsksTheLevelAndColourAndShowsTheAnswers()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(7);

                byte[] level = rig.Request(0xAA);
                Assert.Equal(Rig.Expected(level, 0xAA, 7, 0, 0, 0), level);
                rig.Reply(level, 0xA1, 254);
                light.Expect("ARCLEVELFB#", "65278");

                // The 0x35 query is answered before the colour query 0x34 goes out. In the colour
                // answer, 0x80 comes before the red, green, blue, white, amber and free-colour
                // bytes, each shown times 257: 128 × 257 = 32896.
                rig.Reply(rig.Request(0x35), 0xA1, 0xA0);
                byte[] colour = rig.Request(0x34);
                Assert.Equal(Rig.Expected(colour, 0x34, 7, 0, 0, 0), colour);
                rig.Reply(colour, 0xA1, 0x80, 255, 128, 0, 10, 20, 30);
                light.Expect("REDFB#", "65535");
                light.Expect("GREENFB#", "32896");
                light.Expect("BLUEFB#", "0");
                light.Expect("WHITEFB#", "2570");
                light.Expect("AMBERFB#", "5140");
                light.Expect("FREECOLOURFB#", "7710");
            }
        }

        [Fact]
        public void EachDaliCommandIsSentForTheLightsAddress()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(5);
                // Each input is paired with the command code its press must send, always to
                // address 5 with zero data.
                var commands = new (string Input, byte Code)[]
                {
                    ("SETOFF", 0xA9), ("SETMAX", 0xA7), ("SETMIN", 0xA8), ("ONSTEPUP", 0xA3),
                    ("STEPDOWNOFF", 0xA4), ("STEPUP", 0xA5), ("STEPDOWN", 0xA6)
                };

                foreach (var command in commands)
                {
                    light.Press(command.Input);

                    byte[] request = rig.Request(command.Code);
                    Assert.Equal(Rig.Expected(request, command.Code, 5, 0, 0, 0), request);
                }
            }
        }

        [Fact]
        public void FadesSetTheArcLevelToOffMaxAndMin()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(6);

                // Each fade sends command 0xA2 with the level as the last data byte: 0 for off,
                // 254 for max and 1 for min.
                foreach (var fade in new (string Input, byte Level)[] { ("FADETOOFF", 0), ("FADETOMAX", 254), ("FADETOMIN", 1) })
                {
                    light.Press(fade.Input);

                    byte[] request = rig.Request(0xA2);
                    Assert.Equal(Rig.Expected(request, 0xA2, 6, 0, 0, fade.Level), request);
                }
            }
        }

        [Fact]
        public void ArcLevelIsScaledToDaliAndFollowsChangesOnlyWhileHeld()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(8);
                // The full-scale 65535 is sent as 254 and 32768 as 127.
                light.Set("ARCLEVEL#", 65535);

                light.Hold("SETARCLEVEL", 1);
                byte[] request = rig.Request(0xA2);
                Assert.Equal(Rig.Expected(request, 0xA2, 8, 0, 0, 254), request);

                light.Set("ARCLEVEL#", 32768);
                request = rig.Request(0xA2);
                Assert.Equal(Rig.Expected(request, 0xA2, 8, 0, 0, 127), request);

                // Releasing SETARCLEVEL stops the resending, so a new ARCLEVEL# must leave the
                // peer quiet.
                light.Hold("SETARCLEVEL", 0);
                light.Set("ARCLEVEL#", 1000);
                Assert.True(rig.Quiet());
            }
        }

        [Fact]
        public void SetColourSendsTheRgbwafColourAndFollowsChangesWhileHeld()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(10);
                light.Set("ARCLEVEL#", 65535);
                light.Set("RED#", 65535);
                light.Set("GREEN#", 51200);
                light.Set("WHITE#", 3 * 257);
                light.Set("FREECOLOUR#", 4 * 257);

                light.Hold("SETCOLOUR", 1);
                byte[] request = rig.Request(0x0E);
                // The frame is level 254, type 0x80, then red 255, green 51200 scaled to 199, blue
                // 0, white 3, amber 0 and free colour 4; blue and amber are 0 because they were
                // never set.
                Assert.Equal(Rig.Expected(request, 0x0E, 10, 254, 0x80, 255, 199, 0, 3, 0, 4), request);

                light.Set("BLUE#", 9 * 257);
                request = rig.Request(0x0E);
                Assert.Equal(Rig.Expected(request, 0x0E, 10, 254, 0x80, 255, 199, 9, 3, 0, 4), request);

                // A new arc level alone resends the whole colour frame with level 100 and the
                // colours unchanged.
                light.Set("ARCLEVEL#", 100 * 257);
                request = rig.Request(0x0E);
                Assert.Equal(Rig.Expected(request, 0x0E, 10, 100, 0x80, 255, 199, 9, 3, 0, 4), request);
            }
        }

        [Fact]
        public void SetColourTempSendsKelvinHighByteFirstAndFollowsChangesWhileHeld()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(11);
                light.Set("ARCLEVEL#", 200 * 257);
                light.Set("COLOURTEMPKELVIN#", 2700);

                light.Hold("SETCOLOURTEMP", 1);
                byte[] request = rig.Request(0x0E);
                // 2700 is 0x0A8C and 6500 is 0x1964, sent after the 0x20 type byte with the high
                // byte first.
                Assert.Equal(Rig.Expected(request, 0x0E, 11, 200, 0x20, 0x0A, 0x8C), request);

                light.Set("COLOURTEMPKELVIN#", 6500);
                request = rig.Request(0x0E);
                Assert.Equal(Rig.Expected(request, 0x0E, 11, 200, 0x20, 0x19, 0x64), request);
            }
        }

        [Fact]
        public void EventsFromThisControllerUpdateTheFeedbackAndOthersAreIgnored()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(12);

                rig.Event(rig.Mac, 12, 0x03, 100);
                light.Expect("ARCLEVELFB#", "25700");

                // A type 0x08 event carries a colour: after 0x80 the bytes 1, 2, 3 give red 257
                // and blue 771, and after 0x20 the two bytes give the kelvin value.
                rig.Event(rig.Mac, 12, 0x08, 0x80, 1, 2, 3);
                light.Expect("REDFB#", "257");
                light.Expect("BLUEFB#", "771");

                rig.Event(rig.Mac, 12, 0x08, 0x20, 0x0A, 0x8C);
                light.Expect("COLOURTEMPKELVINFB#", "2700");

                // This MAC is not the rig's, so the next ARCLEVELFB# change is 60 × 257 = 15420
                // rather than 50 × 257 = 12850.
                rig.Event("00107F0AFFFF", 12, 0x03, 50);
                rig.Event(rig.Mac, 12, 0x03, 60);
                light.Expect("ARCLEVELFB#", "15420");
            }
        }
    }
}
