using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ResourceTests
    {
        // With no asset bundles on disk, ResourceManager reads Assets/Resources by the path of each load type; what is
        // not shipped (art) comes back as the engine stand-in's blank placeholder.
        [Fact]
        public void ResourceManagerLoadsFromResourcesOrFallsBackToABlankPlaceholder()
        {
            TestGame.BootToLoginForm();
            ResourceManager resources = ResourceManager.Instance;

            // Compared with a direct Resources load, so the check holds whatever the data file
            // contains.
            TextAsset room = resources.LoadResources("Room", LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
            Assert.Equal(Resources.Load<TextAsset>("Data/Room").text, room.text);

            GameObject notice = resources.LoadResourcesAndInstantiate("NoticePanel", LoadType.Type_UI, TextData.Asset_Prefab);
            // "(Clone)" is the name Unity's Instantiate gives, so the prefab was instantiated, not
            // handed back as loaded.
            Assert.Equal("NoticePanel(Clone)", notice.name);
            Assert.NotNull(notice.GetComponent<ScriptViewSkin>());
            Assert.NotNull(notice.transform.Find("_btnL"));

            GameObject effect = resources.LoadResourcesAndInstantiate("Q_Effect030", LoadType.Type_UnFightEffect, TextData.Asset_Prefab);
            Assert.Equal("Q_Effect030(Clone)", effect.name);
            // Effect art is not shipped, so this is the childless blank placeholder.
            Assert.Equal(0, effect.transform.childCount);

            Object loaded = null;
            resources.NewLoadResourcesAsync("10008", LoadType.Type_Bullet, (obj, data) => loaded = obj, TextData.Asset_Prefab);
            // An uncached asset is not called back within the call; compare the preloaded bullet
            // in the next test.
            Assert.Null(loaded);
            Assert.True(TestGame.RunUntil(() => loaded != null, 2000));
            Assert.Equal("10008", loaded.name);
            Assert.Empty(TestGame.Errors);
        }

        // Effects queued with LoadEffect load one per tick in their order; LoadEffectInsert goes right after the head.
        [Fact]
        public void QueuedEffectsLoadOneAtATimeInOrder()
        {
            TestGame.BootToLoginForm();
            List<string> loaded = new List<string>();
            // data[0] is the number passed last to LoadEffect, so the log shows which request
            // finished.
            LoadResourceAndInstantiateFinish done = (obj, data) => loaded.Add(obj.name + " " + data[0]);
            ResourceManager.Instance.LoadEffect("Q_Effect030", LoadType.Type_UnFightEffect, done, TextData.Asset_Prefab, 1);
            ResourceManager.Instance.LoadEffect("Q_Effect065", LoadType.Type_UnFightEffect, done, TextData.Asset_Prefab, 2);
            ResourceManager.Instance.LoadEffectInsert("12012", LoadType.Type_FightEffect, done, TextData.Asset_Prefab, 3);
            ResourceManager.Instance.StartLoadEffect();

            // After two frames only the head of the queue has loaded.
            EngineHost.Frames(2);
            Assert.Equal(new[] { "Q_Effect030(Clone) 1" }, loaded);
            EngineHost.Frames(12);
            // The inserted 12012 runs after the head and ahead of Q_Effect065, which was queued
            // earlier.
            Assert.Equal(new[] { "Q_Effect030(Clone) 1", "12012(Clone) 3", "Q_Effect065(Clone) 2" }, loaded);
            // Once every effect has loaded, the queue is empty.
            Assert.Empty(ResourceManager.Instance.mUnLoadList);
            Assert.Empty(TestGame.Errors);
        }

        // A food taken from the pool and put back is the one handed out next; an effect whose play is over goes back
        // to its pool by itself and comes out again; an empty pool asked not to create gives nothing.
        [Fact]
        public void PooledObjectsComeBackOnRelease()
        {
            TestGame.BootToLoginForm();
            Singleton<JsonManager>.Instance.InitJsonData();
            PoolManager pool = SingletonExtendMono<PoolManager>.Instance;

            SceneFood food = pool.Pop("1001");
            Assert.Equal("201011(Clone)", food.mTran.name);
            Assert.Equal("1001", food.mMetaID);
            // PutPool returns the food to the pool of its meta id, "1001".
            food.PutPool();
            Assert.Equal(1, pool.GetPoolCount("1001"));
            Assert.Same(food, pool.Pop("1001"));
            Assert.Equal(0, pool.GetPoolCount("1001"));
            // Passing false asks for no new object, so an empty pool gives null.
            Assert.Null(pool.Pop("1001", false));

            SceneEffectManager effects = Singleton<SceneEffectManager>.Instance;
            EffectControl effect = effects.Pop("12012");
            bool ended = false;
            effect.OnPlay(() => ended = true);
            EngineHost.Frames(2);
            // The effect's play is over within two frames here, so its end callback has run and it
            // is back in the pool.
            Assert.True(ended);
            Assert.False(effect.gameObject.activeSelf);
            Assert.Same(effect, effects.Pop("12012", false));
            Assert.True(effect.gameObject.activeSelf);
            // The effect was the only one pooled for 12012.
            Assert.Null(effects.Pop("12012", false));
            Assert.Empty(TestGame.Errors);
        }

        // BackstageLoading (added when the main scene opens) preloads the bullets and foods its table lists, then calls
        // back whoever waits to enter a fight; the PUBG and 3v3 builds load when asked.
        [Fact]
        public void BackstageLoadingPreloadsWhatItsTableLists()
        {
            TestGame.BootToLoginForm();
            Singleton<JsonManager>.Instance.InitJsonData();
            bool called = false;
            BackstageLoading loading = BackstageLoading.Instance;
            // Right after boot the base load has not finished; it runs over later frames.
            Assert.False(loading.m_LoadingBaseOver);
            // Set before the base load ends, so the callback is still made.
            loading.mLoadingOverCallBack = () => called = true;

            Assert.True(TestGame.RunUntil(() => loading.m_LoadingBaseOver, 2000));
            Assert.True(called);
            // The base load leaves the PUBG build alone; it loads only on ReLoadPubgBuild.
            Assert.False(loading.m_LoadingPubgOver);
            bool cached = false;
            ResourceManager.Instance.NewLoadResourcesAsync("10008", LoadType.Type_Bullet, (obj, data) => cached = true, TextData.Asset_Prefab);
            // The bullet was preloaded, so its callback runs during the call.
            Assert.True(cached);
            ResourceManager.Instance.NewLoadResourcesAsync("201011", LoadType.Type_Food, (obj, data) => cached = false, TextData.Asset_Prefab);
            // 201011 was not among what was preloaded, so its callback has not run by the time the
            // call returns.
            Assert.False(cached);

            loading.ReLoadPubgBuild();
            Assert.True(TestGame.RunUntil(() => loading.m_LoadingPubgOver, 2000));
            loading.ReLoadMatchBuild();
            Assert.True(TestGame.RunUntil(() => loading.m_LoadingMatchOver, 2000));
            Assert.Empty(TestGame.Errors);
        }
    }
}
