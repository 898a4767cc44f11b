/*
 * Takes form, control and component arguments typed as object, casts each to the Windows Forms
 * type it needs, then sets a property, attaches a Load or Shown handler, or ends initialization or
 * suspended layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using AlnoZa.BurnUtils;

namespace FreeAudioCDBurner
{
	public partial class Main : BurnMain
	{
		#region Delegates

		private delegate void BurnEventHandler(object sender, BurnEventArgs e);

		#endregion

		#region Control helpers

		/// <summary>
		/// Each helper throws InvalidCastException when an argument is not of the cast type.
		/// </summary>
		internal static void SetFormMaximizeBox(object form, bool value)
		{
			((Form)form).MaximizeBox = value;
		}

		internal static void SetControlName2(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		/// <summary>
		/// A null handler casts fine and adding it leaves Load unchanged.
		/// </summary>
		internal static void AddFormLoadHandler(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		internal static void AddFormShownHandler(object form, object handler)
		{
			((Form)form).Shown += (EventHandler)handler;
		}

		/// <summary>
		/// ISupportInitialize expects this to close an earlier BeginInit on the same component.
		/// </summary>
		internal static void EndControlInit(object component)
		{
			((ISupportInitialize)component).EndInit();
		}

		/// <summary>
		/// True also lays out pending changes at once; false only lifts the suspension.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static void ResumeControlLayoutOnce(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayoutOnce(object control)
		{
			((Control)control).PerformLayout();
		}

		#endregion
	}
}
