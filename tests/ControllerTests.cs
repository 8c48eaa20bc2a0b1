/*
 * Runs one controller module per test against a loopback peer that plays the Zencontrol
 * controller. It checks the UDP requests the module sends, and the outputs and log lines that the
 * replies fed back produce. Licence state lives in the shared LicenceManager, so each test calls
 * Rig.BeginTrial before it starts any module.
 */
using Xunit;

namespace ZencontrolTests
{
    public class ControllerTests
    {
        [Fact]
        public void StartAsksTheControllerToEmitEvents()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                // The MAC is written with colons, a hyphen and lowercase letters, yet the start
                // request must still arrive; for the rig with n = 1 it reads 00:10:7f:0a:00-01.
                rig.Controller("00:10:7f:0a:" + rig.Mac.Substring(8, 2) + "-" + rig.Mac.Substring(10));

                byte[] request = rig.Request(0x08);
                // Rig.Expected copies the request's own sequence byte, so only command 0x08,
                // address 1 and data 0, 0, 0 are checked.
                Assert.Equal(Rig.Expected(request, 0x08, 1, 0, 0, 0), request);
            }
        }

        [Fact]
        public void AnInvalidMacIsLoggedAndNoEventsAreAskedFor()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                // The last character G is not a hex digit, so the address must be logged as
                // invalid and no request may reach the peer.
                rig.Controller("00107F0A0B0G");

                Assert.True(Rig.Logged("Invalid MAC Address (00107F0A0B0G)"));
                Assert.True(rig.Quiet());
            }
        }

        [Fact]
        public void DebugTurnsTheExtraLoggingOnAndOff()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                var controller = rig.Controller();

                controller.Hold("DEBUG", 1);
                controller.Press("GETPROFILENUMS");
                rig.Reply(rig.Request(0x0B), 0xA1, 0, 7);
                controller.Expect("PROFILENUMS$", "7");
                Assert.True(Rig.Logged("Profile numbers are 7 on controller with ParentId " + rig.ParentId));

                controller.Hold("DEBUG", 0);
                controller.Press("GETPROFILENUMS");
                rig.Reply(rig.Request(0x0B), 0xA1, 0, 8);
                controller.Expect("PROFILENUMS$", "8");
                // A timeout of 0 makes Logged look at the log once without waiting; the line for 7
                // logged earlier stays in the shared log, so the text must name 8.
                Assert.False(Rig.Logged("Profile numbers are 8 on controller with ParentId " + rig.ParentId, 0));
            }
        }

        [Fact]
        public void EnableEventsClearsTheConfirmationUntilTheControllerConfirms()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                var controller = rig.Controller();
                rig.Reply(rig.Request(0x08), 0xA1, 1);
                controller.Expect("EVENTSENABLEDCONFIRMED", "1");

                controller.Press("ENABLEEVENTS");

                // Pressing ENABLEEVENTS drops the confirmation to 0 before the new 0x08 request,
                // and only a reply carrying 1 sets it back.
                controller.Expect("EVENTSENABLEDCONFIRMED", "0");
                byte[] request = rig.Request(0x08);
                Assert.Equal(Rig.Expected(request, 0x08, 1, 0, 0, 0), request);
                rig.Reply(request, 0xA1, 1);
                controller.Expect("EVENTSENABLEDCONFIRMED", "1");
            }
        }

        [Fact]
        public void OnlyAnAnswerWithDataReachesTheRequestThatAskedForIt()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                var controller = rig.Controller();
                controller.Press("GETPROFILENUMS");
                byte[] request = rig.Request(0x0B);

                // Replies of type 0xA0 and 0xA2, and an 0xA1 with no data, carry the right
                // sequence byte but must not set PROFILENUMS$, because Expect below takes that
                // output's first change.
                rig.Reply(request, 0xA0);
                rig.Reply(request, 0xA2);
                rig.Reply(request, 0xA1);
                // Three bytes with no checksum are too short to parse and are only logged.
                rig.Send(new byte[] { 0xA1, request[1], 1 }, rig.Port);
                Assert.True(Rig.Logged("less than 4 bytes received"));
                rig.Reply(request, 0xA1, 0, 7);

                controller.Expect("PROFILENUMS$", "7");
            }
        }

        [Fact]
        public void GetProfileNumsListsTheControllersProfiles()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                var controller = rig.Controller();

                controller.Press("GETPROFILENUMS");

                byte[] request = rig.Request(0x0B);
                Assert.Equal(Rig.Expected(request, 0x0B, 0, 0, 0, 0), request);
                // Profile numbers arrive as big-endian byte pairs: 0,1 is 1, 1,2 is 256 + 2 = 258
                // and 0,5 is 5, joined with commas.
                rig.Reply(request, 0xA1, 0, 1, 1, 2, 0, 5);
                controller.Expect("PROFILENUMS$", "1,258,5");
            }
        }

        [Fact]
        public void SetProfileNumAsksForTheProfile()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                var controller = rig.Controller();

                controller.Set("SETPROFILENUM#", 258);

                byte[] request = rig.Request(0xC0);
                // 258 is 0x0102, so the request carries address 0, then data 0, 1, 2 with the high
                // byte before the low.
                Assert.Equal(Rig.Expected(request, 0xC0, 0, 0, 1, 2), request);
            }
        }

        [Fact]
        public void ErrorAnswersAreLoggedWithTheirMeaning()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                byte[] request = rig.Request(0x08);

                // An 0xA3 reply with two error bytes is logged with both codes' names and
                // meanings; an 0xA3 with no data gives only a plain ERROR line.
                rig.Reply(request, 0xA3, 0x01, 0xB8);
                rig.Reply(request, 0xA3);

                Assert.True(Rig.Logged("Response -  ERROR_CHECKSUM - The checksum check failed. ERROR_UNKNOWN_TARGET - Device doesn’t exist."));
                Assert.True(Rig.Logged("Response - ERROR"));
            }
        }
    }
}
