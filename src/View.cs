/*
 * Base for menu screens. Subclasses build their DFElement tree into view on the first GetView call
 * and reuse it until Remove.
 */
using UnityEngine;

public class View : MonoBehaviour
{
	protected DFElement view;

	//------------------------------------------------------------------------------
	public View()
	{
	}
	//------------------------------------------------------------------------------
	private void Start()
	{
	}

	//------------------------------------------------------------------------------
	public virtual void Remove()
	{
		if ( view != null )
			view.Remove();
		// view is cleared even when it was already null, so the next GetView call rebuilds the
		// tree.
		view = null;
	}

	//------------------------------------------------------------------------------
	public virtual DFElement GetView()
	{
		return view;
	}
}
