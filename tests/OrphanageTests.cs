/*
 * Checks the shared orphanage that holds children whose parent has not started. A light started
 * before its controller is handed over once the controller starts, and registrations the orphanage
 * refuses throw ArgumentException. Ids 9001 and 9002 stay clear of the 100 + n parent ids the rigs
 * use.
 */
using System;
using obvoBex;
using Zenvatix.SimplSharp.Zencontrol;
using Zenvatix.SimplSharp.Zencontrol.Orphanages;
using Xunit;

namespace ZencontrolTests
{
    public class OrphanageTests
    {
        /// <summary>
        /// A parent with id 9002 and no children whose Adopt does nothing, registered in the shared
        /// orphanage below.
        /// </summary>
        private class Stranger : IParent
        {
            public string ParentId { get { return "9002"; } }

            public int ChildCount { get { return 0; } }

            public void Adopt(IChild orphan) { }
        }

        [Fact]
        public void ALightStartedBeforeItsControllerIsAdoptedWhenTheControllerStarts()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Light(2);
                rig.Controller();

                // The light at address 2 shows it was adopted by sending its level query once the
                // controller started.
                byte[] query = rig.Request(0xAA);
                Assert.Equal(Rig.Expected(query, 0xAA, 2, 0, 0, 0), query);
            }
        }

        [Fact]
        public void ASecondRegistrationAWrongParentAndAStrangerAreRefused()
        {
            var orphan = new Light(9001, 1);
            var stranger = new Stranger();
            OrphanageHost.Orphanage.Register(stranger);

            Assert.Throws<ArgumentException>(() => OrphanageHost.Orphanage.Register(orphan));
            Assert.Throws<ArgumentException>(() => OrphanageHost.Orphanage.Register(stranger));
            Assert.Throws<ArgumentException>(() => new Light(9002, 1));
            Assert.Throws<ArgumentException>(() => OrphanageHost.Orphanage.Register("a thing"));
        }
    }
}
