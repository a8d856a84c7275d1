// The engine's part of loading a fight map: what the map's engine scene held (scenes are not written), put into the
// scene as it loads (SceneManager.sceneLoaded), in its plainest form: the camera tagged SceneCamera, the
// FightSceneInitManager with its roots and the map's NewSceneAsset (size, grid, world builds, the team maps' and the
// match tutorial's towers and crystals), the PUBG ground tagged PubgGround, the item-mode tutorial's placed food with
// its Food and SnakeAI objects, and the tutorial maps' AI snake Path.
// Other scenes (the main scene, the preload scene, the settlement scene) stay blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class FightMaps
{
    // The fight maps the code loads: the item mode's, the 3v3 and 5v5 maps, PUBG's and the tutorial's two.
    private static readonly string[] Maps = { "TimeLimitScene", "3V3BattleMaps", "BattleMap", "Pubg", "GuideScene", "GuideMatchScene" };

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        if (System.Array.IndexOf(Maps, scene.name) < 0)
        {
            return;
        }
        GameObject camera = new GameObject("SceneCamera");
        camera.tag = "SceneCamera";
        camera.AddComponent<Camera>();
        // looking down at the angle CameraFollow keeps it back by (tan 70°)
        camera.transform.eulerAngles = new Vector3(70f, 0f, 0f);

        GameObject root = new GameObject("FightSceneInitManager");
        root.SetActive(false);
        FightSceneInitManager init = root.AddComponent<FightSceneInitManager>();
        init.mFoodsRoot = Child(root, "Foods");
        init.mSnakesRoot = Child(root, "Snakes");
        init.mEffectsRoot = Child(root, "Effects");
        init.mBulletsRoot = Child(root, "Bullets");
        init.mTowerRoot = Child(root, "Towers");
        init.mStaticRoot = Child(root, "Static");
        init.mWorldRoot = Child(root, "World");
        NewSceneAsset asset = ScriptableObject.CreateInstance<NewSceneAsset>();
        asset._MaxLength = 6144;
        asset._Grid = 32;
        asset._Map = new List<MapGrid>();
        init.mChildRoots = new GameObject[asset._Grid * asset._Grid];
        for (int i = 0; i < init.mChildRoots.Length; i++)
        {
            asset._Map.Add(new MapGrid { _sceneBuilds = new List<NewSceneBuild>() });
            init.mChildRoots[i] = Child(root, "Grid" + i);
        }
        asset._WorldBuilds = new List<NewSceneBuild> { new NewSceneBuild { _prefabName = "Ground", _scale = Vector3.one } };
        asset._WorldTowers = new List<MapTower>();
        if (scene.name == "GuideMatchScene")
        {
            // the match tutorial's red crystal and red tower (_locPosType -1, as GuideScene.CreateBuild asks it), up
            // the lane the own snake at (207, 200) faces
            asset._WorldTowers.Add(new MapTower { _prefabName = "H_SJ", _locPosType = 0, _sceneBuilds = new List<NewSceneBuild>(), _pos = new Vector3(480, 0, 473), _scale = Vector3.one });
            asset._WorldTowers.Add(new MapTower { _prefabName = "H_Tower", _locPosType = -1, _sceneBuilds = new List<NewSceneBuild>(), _pos = new Vector3(400, 0, 393), _scale = Vector3.one });
        }
        if (scene.name == "3V3BattleMaps" || scene.name == "BattleMap")
        {
            // each camp's tower (L blue, H red) and crystal (SJ) on the team maps, where the server places them (its y
            // is the scene's z)
            string[] towers = { "L_Tower", "H_Tower", "L_SJ", "H_SJ" };
            float[] places = { 5000, 1000, 5600, 500 };
            for (int i = 0; i < towers.Length; i++)
            {
                asset._WorldTowers.Add(new MapTower { _prefabName = towers[i], _locPosType = 0, _sceneBuilds = new List<NewSceneBuild>(), _pos = new Vector3(places[i], 0, places[i]), _scale = Vector3.one });
            }
        }
        init.mAssetData = asset;
        root.SetActive(true);

        if (scene.name == "GuideScene")
        {
            // the item-mode tutorial's map: its placed food (grid 0), the food the AI snake leaves (grid 1), their
            // roots, and the AI snake's path down the lane toward the own snake
            asset._Map[0]._sceneBuilds.Add(new NewSceneBuild { _prefabName = "201011", _pos = new Vector3(200, 0.5f, 94), _scale = Vector3.one });
            asset._Map[1]._sceneBuilds.Add(new NewSceneBuild { _prefabName = "211001", _pos = new Vector3(700, 0.5f, 94), _scale = Vector3.one });
            new GameObject("Food");
            new GameObject("SnakeAI");
            GameObject path = new GameObject("Path");
            Child(path, "Point1").transform.position = new Vector3(550, 0, 94);
            Child(path, "Point2").transform.position = new Vector3(400, 0, 94);
        }
        if (scene.name == "GuideMatchScene")
        {
            // the match tutorial's AI teammate's path from (206, 271) up the lane toward the red tower: the Guide
            // table's AIMove 1 to 3 (index 0 is the Path root itself)
            GameObject path = new GameObject("Path");
            Child(path, "Point1").transform.position = new Vector3(240, 0, 285);
            Child(path, "Point2").transform.position = new Vector3(300, 0, 310);
            Child(path, "Point3").transform.position = new Vector3(380, 0, 370);
        }
        if (scene.name == "Pubg")
        {
            GameObject ground = new GameObject("Ground");
            ground.tag = "PubgGround";
            ground.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
        }
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
