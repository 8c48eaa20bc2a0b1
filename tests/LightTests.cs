using Xunit;

namespace ZencontrolTests
{
    public class LightTests
    {
        [Fact]
        public void SetOffSendsTheDaliOffCommandForTheLightsAddress()
        {
            Rig.BeginTrial();
            using (var rig = new Rig())
            {
                rig.Controller();
                var light = rig.Light(5);

                light.Press("SETOFF");

                byte[] request = rig.Request(0xA9);
                Assert.Equal(Rig.Expected(request, 0xA9, 5, 0, 0, 0), request);
            }
        }
    }
}
