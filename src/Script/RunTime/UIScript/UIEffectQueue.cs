/*
 * Keeps a renderer's material render queue tied to a UI widget's draw call plus an offset, so
 * effects layer with the UI; it also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIEffectQueue : MonoBehaviour {

    private GameObject mBaseWidget;
    public int rendererOffset= 0;

    private UIWidget widget;
    private Renderer render;

    public bool runOnce = false;

    public GameObject basewidget {

        get
        {
            return mBaseWidget;
        }
        set
        {
            // Setting this caches the widget and this object's renderer; until it is set, Update
            // only does the runOnce check.
            mBaseWidget = value;
            widget = mBaseWidget.GetComponent<UIWidget>();
            if (widget == null)
            {
                GameDebug.GameLogError(this.gameObject.name + " widget is null!");
            }

            render = this.GetComponent<Renderer>();
        }
    }

	void Update () 
   {	
	    
        if (widget != null && widget.drawCall!= null && render != null)
        {
            // For example, a draw-call queue of 3000 with offset -1 gives 2999; results of zero or
            // less are skipped, and since the shared material changes, every renderer using it
            // gets the new queue.
            int renderQueue = widget.drawCall.renderQueue + rendererOffset;
            if (renderQueue > 0)
            {
                render.sharedMaterial.renderQueue =renderQueue;
            }
            

        }

        // With runOnce set, the component disables itself after its first Update.
        if (runOnce)
        {
            this.enabled = false;
        }
	}
}
