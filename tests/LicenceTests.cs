/*
 * Checks that modules send and take nothing unless the shared LicenceManager reports a licence or
 * a trial, and that a controller past the licensed instances is refused. LicenceManager.Instance
 * is one object for the whole process, so each test leaves the trial started for the tests after
 * it.
 */
using obvoBex;
using Xunit;

namespace ZencontrolTests
{
    public class LicenceTests
    {
        [Fact]
        public void WithoutALicenceNothingIsSentOrTakenAndAWrongKeyStartsTheTrialOnlyWhenTrialsAreEnabled()
        {
            LicenceManager.Instance().StopTrial();
            try
            {
                using (var rig = new Rig())
                {
                    rig.Controller();
                    var light = rig.Light(1);
                    // The last argument false is what differs from Rig.BeginTrial; with it, the
                    // wrong key leaves no trial running after StopTrial.
                    new LicenceChecker("Zencontrol", "UCMZENCONTROL", "LICENCE_KEY_PLACEHOLDER", true, false).ApplyOfflineKey("WRONG-KEY");

                    light.Press("SETOFF");
                    rig.Event(rig.Mac, 1, 0x03, 100);
                    Assert.True(rig.Quiet());

                    Rig.BeginTrial();
                    rig.Event(rig.Mac, 1, 0x03, 60);
                    // The event with level 100 was dropped, so the first ARCLEVELFB# change is 60
                    // × 257 = 15420 from the event sent once the trial began.
                    light.Expect("ARCLEVELFB#", "15420");
                    light.Press("SETOFF");
                    rig.Request(0xA9);
                }
            }
            finally
            {
                Rig.BeginTrial();
            }
        }

        [Fact]
        public void AControllerPastTheLicensedInstancesIsRefused()
        {
            Rig.BeginTrial();
            using (var first = new Rig())
            using (var second = new Rig())
            {
                first.Controller();
                var check = new LicenceCheck();
                check.Status(LicenceStatus.LicenceInvalid);
                // The check reports the licence invalid, with the incremented instance count as
                // its attempts, before the second controller starts; that controller must then
                // send nothing while the first still works.
                check.Attempts(LicenceManager.Instance().IncrementInstanceCount());
                LicenceManager.Instance().HandleLicenceStatus(check);
                try
                {
                    second.Controller();

                    first.Light(1).Press("SETOFF");
                    first.Request(0xA9);
                    second.Light(1).Press("SETOFF");
                    Assert.True(second.Quiet());
                }
                finally
                {
                    check.Attempts(int.MaxValue);
                }
            }
        }
    }
}
