/*
 * Looks up every widget of a screen from the view skin by a string key and keeps each one in a
 * public field for other code to use. The constructor runs after the base view is built from the
 * given GameObject and does every lookup in one pass; nothing here changes the widgets afterwards.
 * The widgets form three colour groups of three items each, a property area (scroll view, grid,
 * count label and twelve item slots), a change area (scroll view, grid, a separate item, ten
 * numbered slots and a label) and the rune page controls. Dispose only hands off to the base
 * class.
 */
using UnityEngine;

/// <summary>
/// Holds no logic of its own; every field is public and is filled by the constructor below, so
/// callers must construct the view before reading any of them.
/// </summary>
public class FabricationView : BaseScriptView
{
    /// <summary>
    /// Three slots per colour, numbered 0 to 2; each is a plain GameObject, so the caller must
    /// fetch any component on it.
    /// </summary>
    public GameObject _blueitem0;
    public GameObject _blueitem1;
    public GameObject _blueitem2;
    public GameObject _yellowitem0;
    public GameObject _yellowitem1;
    public GameObject _yellowitem2;
    public GameObject _greenitem0;
    public GameObject _greenitem1;
    public GameObject _greenitem2;
    public GameObject _propertybg;
    /// <summary>
    /// Unlike most fields, this one and the two after it are typed as components rather than
    /// GameObject, so the skin entry must hold that component itself.
    /// </summary>
    public UIScrollView _prosv;
    public UIGrid _progrid;
    public UILabel _prorunenum;
    /// <summary>
    /// Twelve fixed slots numbered 0 to 11, each held in its own field, so adding a slot needs a
    /// new field plus a matching lookup in the constructor.
    /// </summary>
    public GameObject _proitem0;
    public GameObject _proitem1;
    public GameObject _proitem2;
    public GameObject _proitem3;
    public GameObject _proitem4;
    public GameObject _proitem5;
    public GameObject _proitem6;
    public GameObject _proitem7;
    public GameObject _proitem8;
    public GameObject _proitem9;
    public GameObject _proitem10;
    public GameObject _proitem11;
    public GameObject _getrunebtn;
    public GameObject _changebg;
    public UIScrollView _chasv;
    public UIGrid _chagrid;
    /// <summary>
    /// Looked up separately from the ten numbered change slots, 0 to 9, that follow.
    /// </summary>
    public GameObject _thischaitem;
    public GameObject _chaitem0;
    public GameObject _chaitem1;
    public GameObject _chaitem2;
    public GameObject _chaitem3;
    public GameObject _chaitem4;
    public GameObject _chaitem5;
    public GameObject _chaitem6;
    public GameObject _chaitem7;
    public GameObject _chaitem8;
    public GameObject _chaitem9;
    public UILabel _changedes;
    public GameObject _thisbg;
    public GameObject _RuneDeployBtn;
    public UILabel _RunePageName;
    public GameObject _RunePageBtn;
    public GameObject _RunePageSlectPanel;
    public GameObject _RunePageDeployPanel;
    public UIPanel _replacePanel;
    /// <summary>
    /// Each key string matches its field name, and key and name must stay in step with the skin's
    /// property names when either is renamed; the as cast leaves a field null instead of throwing
    /// when the result has another type.
    /// </summary>
    public FabricationView(GameObject viewObj):base(viewObj)
	{
        _blueitem0 = _viewSkin.GetSingleProperty("_blueitem0") as GameObject;
        _blueitem1 = _viewSkin.GetSingleProperty("_blueitem1") as GameObject;
        _blueitem2 = _viewSkin.GetSingleProperty("_blueitem2") as GameObject;
        _yellowitem0 = _viewSkin.GetSingleProperty("_yellowitem0") as GameObject;
        _yellowitem1 = _viewSkin.GetSingleProperty("_yellowitem1") as GameObject;
        _yellowitem2 = _viewSkin.GetSingleProperty("_yellowitem2") as GameObject;
        _greenitem0 = _viewSkin.GetSingleProperty("_greenitem0") as GameObject;
        _greenitem1 = _viewSkin.GetSingleProperty("_greenitem1") as GameObject;
        _greenitem2 = _viewSkin.GetSingleProperty("_greenitem2") as GameObject;
        _propertybg = _viewSkin.GetSingleProperty("_propertybg") as GameObject;
        _prosv = _viewSkin.GetSingleProperty("_prosv") as UIScrollView;
        _progrid = _viewSkin.GetSingleProperty("_progrid") as UIGrid;
        _prorunenum = _viewSkin.GetSingleProperty("_prorunenum") as UILabel;
        _proitem0 = _viewSkin.GetSingleProperty("_proitem0") as GameObject;
        _proitem1 = _viewSkin.GetSingleProperty("_proitem1") as GameObject;
        _proitem2 = _viewSkin.GetSingleProperty("_proitem2") as GameObject;
        _proitem3 = _viewSkin.GetSingleProperty("_proitem3") as GameObject;
        _proitem4 = _viewSkin.GetSingleProperty("_proitem4") as GameObject;
        _proitem5 = _viewSkin.GetSingleProperty("_proitem5") as GameObject;
        _proitem6 = _viewSkin.GetSingleProperty("_proitem6") as GameObject;
        _proitem7 = _viewSkin.GetSingleProperty("_proitem7") as GameObject;
        _proitem8 = _viewSkin.GetSingleProperty("_proitem8") as GameObject;
        _proitem9 = _viewSkin.GetSingleProperty("_proitem9") as GameObject;
        _proitem10 = _viewSkin.GetSingleProperty("_proitem10") as GameObject;
        _proitem11 = _viewSkin.GetSingleProperty("_proitem11") as GameObject;
        _getrunebtn = _viewSkin.GetSingleProperty("_getrunebtn") as GameObject;
        _changebg = _viewSkin.GetSingleProperty("_changebg") as GameObject;
        _chasv = _viewSkin.GetSingleProperty("_chasv") as UIScrollView;
        _chagrid = _viewSkin.GetSingleProperty("_chagrid") as UIGrid;
        _thischaitem = _viewSkin.GetSingleProperty("_thischaitem") as GameObject;
        _chaitem0 = _viewSkin.GetSingleProperty("_chaitem0") as GameObject;
        _chaitem1 = _viewSkin.GetSingleProperty("_chaitem1") as GameObject;
        _chaitem2 = _viewSkin.GetSingleProperty("_chaitem2") as GameObject;
        _chaitem3 = _viewSkin.GetSingleProperty("_chaitem3") as GameObject;
        _chaitem4 = _viewSkin.GetSingleProperty("_chaitem4") as GameObject;
        _chaitem5 = _viewSkin.GetSingleProperty("_chaitem5") as GameObject;
        _chaitem6 = _viewSkin.GetSingleProperty("_chaitem6") as GameObject;
        _chaitem7 = _viewSkin.GetSingleProperty("_chaitem7") as GameObject;
        _chaitem8 = _viewSkin.GetSingleProperty("_chaitem8") as GameObject;
        _chaitem9 = _viewSkin.GetSingleProperty("_chaitem9") as GameObject;
        _changedes = _viewSkin.GetSingleProperty("_changedes") as UILabel;
        _thisbg = _viewSkin.GetSingleProperty("_thisbg") as GameObject;
        _RuneDeployBtn = _viewSkin.GetSingleProperty("_RuneDeployBtn") as GameObject;
        _RunePageName = _viewSkin.GetSingleProperty("_RunePageName") as UILabel;
        _RunePageBtn = _viewSkin.GetSingleProperty("_RunePageBtn") as GameObject;
        _RunePageSlectPanel = _viewSkin.GetSingleProperty("_RunePageSlectPanel") as GameObject;
        _RunePageDeployPanel = _viewSkin.GetSingleProperty("_RunePageDeployPanel") as GameObject;
        _replacePanel = _viewSkin.GetSingleProperty("_replacePanel") as UIPanel;
    }

	/// <summary>
	/// Adds no cleanup of its own; the fields still hold their widgets after the base class
	/// disposes.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
