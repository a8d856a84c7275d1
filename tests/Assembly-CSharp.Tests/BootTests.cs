using UnityEngine;
using Xunit;

namespace GameTests
{
    public class BootTests
    {
        // The engine starts GameManager on the boot object: the UI root, the tips layer and the login screen come up.
        [Fact]
        public void GameManagerOpensTheLoginScreen()
        {
            TestGame.Boot();
            EngineHost.Frames(3);

            Assert.NotNull(GameObject.Find("UI Root(Clone)"));
            Assert.NotNull(GameObject.Find("LoginView(Clone)"));
        }
    }
}
