/*
 * Defines the guide enums and one guide step row. GuideItem keeps the step type, line, talk and
 * icon position as raw strings and converts them on demand with Enum.Parse. Enum.Parse matches
 * member names case-sensitively and also accepts numeric text, so a ShowLine of "2" gives
 * GuideLineType.ToHome. GuideDataManager groups these rows by GuideType.
 */
using UnityEngine;
using LitJson;


public enum GuideLineType
{
	None,
	ToEnd,
	ToHome,
	ToCenter,
	ForAwhile,
	LinePos,
	LineTarget,
}

public enum GuideTalkType
{
	None,
	LeftTop,
	RightButtom,
	Boss,
	Ai,
	Center,
	Talk_Self,
	Talk_AI,
	Talk_BaiNiangZi,
}

public enum GuideIconPosType
{
	None,
	ShowBullet,
	ShowBullEffect,
	ShowPropFlag,
	ShowRobotFlag,
	Left,
	Right,
}

[System.Serializable]
public class GuideItem
{
	public string id;
	public float GuideType;//GuideType
	public string TargetPath;//Target Path
	public float ShowFiger;//是否显示手指
	public string ShowTalk;// ShowTalk

	public string Info;//Info
	public string StepType;//StepType
	public string Param;//Param
	public float ShowEffect;//ShowEffect

	public float BlackShow;//BlackShow
	public float SelfMove;//Self.Move
	public float AIMove;//AI.Move
	public string ShowLine;//ShowLine

	public string Voice;//Voice
	public string Event;//Event
	public string TitleInfo;//TitleInfo
	public string IconPosType;
	/// <summary>
	/// There is no empty check here, so an empty or unknown StepType makes Enum.Parse throw, unlike
	/// the three getters below.
	/// </summary>
	public GuideStepType GetGuideStepType()
	{
		return (GuideStepType)System.Enum.Parse(typeof(GuideStepType), StepType);
	}

	public GuideLineType GetGuideLineType()
	{
		// Empty text maps to None; a null string throws on Length before Enum.Parse is reached.
		if (ShowLine.Length > 0)
		{
			return (GuideLineType)System.Enum.Parse(typeof(GuideLineType), ShowLine);
		}
		else
		{
			return GuideLineType.None;
		}

	}

	public GuideTalkType GetGuideTalkType()
	{
		if (ShowTalk.Length > 0)
		{
			return (GuideTalkType)System.Enum.Parse(typeof(GuideTalkType), ShowTalk);
		}
		else
		{
			return GuideTalkType.None;
		}

	}

	public GuideIconPosType GetIconPosType()
	{
		if (IconPosType.Length > 0)
		{
			return (GuideIconPosType)System.Enum.Parse(typeof(GuideIconPosType), IconPosType);
		}
		else
		{
			return GuideIconPosType.None;
		}
	}
}
