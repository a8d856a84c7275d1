using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ConfigTableTests
    {
        // The menu opens the PUBG ("eat chicken") mode only inside the Room table's opening hours.
        [Fact]
        public void RoomTableDecidesWhenThePubgModeIsOpen()
        {
            TextAsset table = Resources.Load<TextAsset>("Data/Room");
            RoomDataManager rooms = Singleton<RoomDataManager>.Instance;
            rooms.InitData(table.text);

            Assert.True(rooms.GetEatCanOpen(12));
            Assert.True(rooms.GetEatCanOpen(21));
            Assert.False(rooms.GetEatCanOpen(14));
            Assert.False(rooms.GetEatCanOpen(8));
            Assert.Equal("6", rooms.GetRoom(PsRoomType.PUBG).id);
            Assert.Equal(300, rooms.GetRoomTime((int)PsRoomType.PUBG));
        }
    }
}
