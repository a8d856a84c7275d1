// Stand-in for the game's servers: the config tables the client ships (Assets/Resources/Data), read with the client's
// own table classes, for the replies that name a table row (a face, a rune page, a lottery, a box, a mission, an
// activity) and the fight's time (the Room and Setting tables).
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    internal static class Tables
    {
        private static readonly Random mRandom = new Random();

        public static List<Face> Faces { get { FaceManager table = new FaceManager(); table.InitData(Read("Face")); return table.mDatas; } }
        public static List<RunePage> RunePages { get { RunePageManager table = new RunePageManager(); table.InitData(Read("RunePage")); return table.mDatas; } }
        public static List<Rune> RuneSlots { get { RuneManager table = new RuneManager(); table.InitData(Read("rune")); return table.mDatas; } }
        public static List<Goods> Goods { get { GoodsDataManager table = new GoodsDataManager(); table.InitData(Read("Goods")); return table.mDatas; } }
        public static List<Dress> Dresses { get { DressDataManager table = new DressDataManager(); table.InitData(Read("Dress")); return table.mDatas; } }
        public static List<Box> Boxes { get { BoxManager table = new BoxManager(); table.InitData(Read("Box")); return table.mDatas; } }
        public static List<CheckIn> CheckIns { get { CheckInManager table = new CheckInManager(); table.InitData(Read("CheckIn")); return table.mDatas; } }
        public static List<Mission> Missions { get { MissionManager table = new MissionManager(); table.InitData(Read("Mission")); return table.mDatas; } }
        public static List<Liveness> Liveness { get { LivenessManager table = new LivenessManager(); table.InitData(Read("liveness")); return table.mDatas; } }
        public static List<Activity> Activities { get { ActivityManager table = new ActivityManager(); table.InitData(Read("Activity")); return table.mDatas; } }

        // A value of the Setting table.
        public static string Setting(string key)
        {
            SettingManager table = new SettingManager();
            table.InitData(Read("Setting"));
            return table.GetValueByKey(key);
        }

        // A table's text, read afresh from its file.
        public static string Read(string name)
        {
            return File.ReadAllText(Path.Combine(UnityEngine.Resources.RootPath, "Data", name + ".txt"));
        }

        // "id|count;id|count", as the tables write rewards, as goods.
        public static List<Protocol.PsSimpleGoods> Rewards(string text)
        {
            List<Protocol.PsSimpleGoods> goods = new List<Protocol.PsSimpleGoods>();
            foreach (string item in (text ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('|');
                goods.Add(new Protocol.PsSimpleGoods { metaId = parts[0], count = parts.Length > 1 ? int.Parse(parts[1]) : 1 });
            }
            return goods;
        }

        // One of "id;id;…", drawn.
        public static string Draw(string ids)
        {
            string[] list = (ids ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return list.Length > 0 ? Draw(new List<string>(list)) : null;
        }

        public static string Draw(List<string> ids)
        {
            lock (mRandom)
            {
                return ids[mRandom.Next(ids.Count)];
            }
        }
    }
}
