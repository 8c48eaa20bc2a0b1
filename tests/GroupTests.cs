/*
 * Checks that a group module sends group 3 as address 67 for both its level query and its
 * commands. Its level answers and group events, which use type 0x04 and are keyed by group number,
 * become feedback times 257, so 10 gives 2570 and 20 gives 5140.
 */
using Xunit;

namespace ZencontrolTests
{
    public class GroupTests
    {
        [Fact]
        public void AGroupWorksOnItsDaliGroupAddressAndFollowsGroupEvents()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var group = rig.Group(3);

                byte[] query = rig.Request(0xAA);
                Assert.Equal(Rig.Expected(query, 0xAA, 67, 0, 0, 0), query);
                rig.Reply(query, 0xA1, 10);
                group.Expect("ARCLEVELFB#", "2570");

                group.Press("SETOFF");
                byte[] request = rig.Request(0xA9);
                Assert.Equal(Rig.Expected(request, 0xA9, 67, 0, 0, 0), request);

                rig.Event(rig.Mac, 3, 0x04, 20);
                group.Expect("ARCLEVELFB#", "5140");
            }
        }
    }
}
