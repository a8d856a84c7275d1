/*
 * Lets a piece of food on the guide map be eaten by one snake. Init links the snake and a
 * SceneFood that plays the eating flight. Update checks the distance every frame, and once the
 * snake is within range it only drives SceneFood, whose callback EatOver unlinks the snake and
 * hides the food.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// 引导地图上摆放的食物：蛇头靠近时被吃掉（飞向蛇头后消失）
/// </summary>
public class Food : MonoBehaviour
{
    private SnakeBase mSnake;
    private SceneFood mSceneFood;
    private bool mEating;

    public void Init(SnakeBase snake)
    {
        mSnake = snake;
        mSceneFood = new SceneFood();
        mSceneFood.InitFoodScene(gameObject);
        mSceneFood.mCallBack = EatOver;
        mEating = false;
    }

    void Update()
    {
        if (mSnake == null)
        {
            return;
        }
        if (mEating)
        {
            mSceneFood.Update();
            return;
        }
        //与蛇吃食物的范围相同（引导里没有吃食物范围的属性加成）
        float eatRange = mSnake.GetSnakeData().ToR * 1.5f + 3;
        // For example, with ToR 2 the range is 2 × 1.5 + 3 = 6 units, measured from the snake's
        // head position mPos.
        if (Vector3.Distance(mSnake.mPos, transform.position) <= eatRange)
        {
            mEating = true;
            mSceneFood.Init(mSnake, false);
            if (mSnake.IsSelf)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.FoodAudio, "EatFood");
            }
        }
    }

    private void EatOver(Vector3 pos)
    {
        // Clearing mSnake makes Update return at once, so the food can't be eaten twice before it
        // is initialized again.
        mSnake = null;
        gameObject.SetActive(false);
    }
}
