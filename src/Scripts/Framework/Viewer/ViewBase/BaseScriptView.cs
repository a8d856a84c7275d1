/*
 * Wraps a UI GameObject and its ScriptViewSkin component. The skin holds the update delegates,
 * view type and enabled flag, while this class toggles activation and rewrites UIPanel depths.
 * SetPanelDepth records each panel's first-seen depth by name, so repeated calls place panels
 * relative to their original layout instead of stacking offsets.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 脚本视图控制器
/// </summary>
public class BaseScriptView
{
    private GameObject _gameObject;
    //动作脚本
    protected ScriptViewSkin _viewSkin;

    /// <summary>
    /// Maps a panel name to the depth it had when SetPanelDepth first saw it; keyed by name, so
    /// panels with the same name share one entry.
    /// </summary>
    private Dictionary<string, int> _startPanelDepth = new Dictionary<string, int>();

    private Dictionary<string, int> _curPanelDepth = new Dictionary<string, int>();

    public BaseScriptView(GameObject viewObj)
    {
        Replace(viewObj);
    }

    public void SetUpdateDelegate(MonoBase.MonoUpdate update)
    {
        _viewSkin.update = update;
    }

    public void SetLateUpdateDelegate(MonoBase.MonoLateUpdate update)
    {
        _viewSkin.lateUpdate = update;
    }

    public ViewType GetViewType()
    {
        return _viewSkin.viewType;
    }

    /// <summary>
    /// 获得在ui中最大的
    /// </summary>
    /// <returns></returns>
    public int GetViewDepthMax()
    {
        // Starts at 0, so a view whose active panels all have negative depth reports 0; inactive
        // children are not searched.
        int max = 0;
        UIPanel[] panels = _gameObject.GetComponentsInChildren<UIPanel>();
        int currDepth = 0;
        for (int i = 0; i < panels.Length; i++)
        {
            currDepth = panels[i].depth;
            if (max < panels[i].depth)
            {
                max = currDepth;
            }
        }
        return max;
    }

    /// <summary>
    /// 设置ui的深度
    /// </summary>
    /// <param name="depth"></param>
    public void SetPanelDepthAll(int depth)
    {
        UIPanel[] panels = _gameObject.GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < panels.Length; i++)
        {
            // Offsets accumulate across calls: depths 0 and 2 become 10 and 12 after adding 10,
            // then 20 and 22 after adding 10 again.
            panels[i].depth = (panels[i].depth + depth);
        }
    }

    public void SetPanelDepth(int depth)
    {
        // Includes inactive panels and requires at least one; panels[0] is taken as the root whose
        // recorded depth anchors the others.
        UIPanel[] panels = _gameObject.GetComponentsInChildren<UIPanel>(true);
        if (_startPanelDepth.Count == 0)
        {
            _startPanelDepth.Add(panels[0].name, panels[0].depth);
        }
        panels[0].depth = depth + 1;

        if (_curPanelDepth.Count == 0)
        {
            _curPanelDepth.Add(panels[0].name, depth);
        }

        UIPanel uiPanelParent = null;
        string panelName = string.Empty;
        int parentPanelDepth = 0;
        int startPanelDepth = _startPanelDepth[panels[0].name];
        int currPanelDepth = 0;
        int totalPanelDepth = 0;

        for (int i = 0; i < panels.Length; i++)
        {
            uiPanelParent = panels[i].GetComponentInParent<UIPanel>();
            panelName = panels[i].name;
            parentPanelDepth = panels[i].depth;


            // Panels that currently have a negative depth are left untouched.
            if (parentPanelDepth < 0)
            {
                continue;
            }

            if (panelName.Equals(_gameObject.name))
            {
                currPanelDepth = (depth + 1);
            }
            else
            {
                if (!_startPanelDepth.ContainsKey(panelName))
                {
                    _startPanelDepth.Add(panelName, parentPanelDepth);
                }

                // Keeps each panel's original offset from the root once the root, matched by the
                // view object's name, has set the base. Example: root recorded at 5 and child at
                // 8; SetPanelDepth(20) gives the root 21 and the child 8 - 5 + 21 = 24, and a
                // later call with 30 gives 34.
                totalPanelDepth = _startPanelDepth[panelName] - _startPanelDepth[panels[0].name] + currPanelDepth;
                if (!_curPanelDepth.ContainsKey(panelName))
                {
                    _curPanelDepth.Add(panelName, totalPanelDepth);
                }

                panels[i].depth = totalPanelDepth;
            }

        }
    }

    public GameObject gameObject
    {
        get { return _gameObject; }
    }

    public bool enabled
    {
        get
        {
            return _viewSkin.enabled;
        }
        set
        {
            _viewSkin.enabled = value;
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        _gameObject.SetActive(false);
    }
    /// <summary>
    /// 开启
    /// </summary>
    public void Open()
    {
        // If a parent is inactive, the object stays inactive in the hierarchy, so IsOpen still
        // returns false.
        if (!_gameObject.activeInHierarchy)
        {
            _gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 是否是开启状态
    /// </summary>
    /// <returns></returns>
    public bool IsOpen()
    {
        return _gameObject.activeInHierarchy;
    }

    /// <summary>
    /// 替换当前游戏物件
    /// </summary>
    /// <param name="viewObj"></param>
    public virtual void Replace(GameObject viewObj)
    {
        _gameObject = viewObj;
        // The depth tables are not cleared, so panel names already seen keep their first recorded
        // depths on the new object.
        _viewSkin = viewObj.GetComponent<ScriptViewSkin>();
    }
    /// <summary>
    /// 销毁调自己
    /// </summary>
	public virtual void Dispose()
    {
        GameObject.DestroyImmediate(_gameObject);
        _viewSkin = null;
        _gameObject = null;
    }

}
