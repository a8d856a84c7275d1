using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class MovieTests
    {
        // The menu's movie button opens the movie popup, whose animation plays (its object enabled) until the close
        // button closes the popup; opening it again plays it again.
        [Fact]
        public void TheIntroMoviePlaysAndCloses()
        {
            TestGame.InMenu();
            MoviePanelView movie = (MoviePanelView)TestGame.Show<MoviePanelProxy>(UI_SkinID.UI_Movie, true).mView;
            Assert.True(movie.IsOpen());
            Assert.True(movie._movie.gameObject.activeInHierarchy);

            TestGame.Click(movie._close);
            Assert.False(movie.IsOpen());
            // Closing disables the animation object as well as hiding the popup.
            Assert.False(movie._movie.gameObject.activeSelf);
            Assert.False(SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Movie));

            // Reopening through UIManager reuses the same view, so movie still refers to it and
            // the animation plays again.
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<MoviePanelProxy>(UI_SkinID.UI_Movie);
            Assert.True(movie.IsOpen());
            Assert.True(movie._movie.gameObject.activeInHierarchy);
        }
    }
}
