using AlnoZa.BurnUtils;
using AlnoZa.Controls;
using AlnoZa.DiscBurnerApi;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;

using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;

namespace FreeAudioCDBurner
{
	public partial class Main : BurnMain
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object first, object second)
		{
			return (((string)(first)) == ((string)(second)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveListViewItem(object item)
		{
			((global::System.Windows.Forms.ListViewItem)(item)).Remove();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsControlFocused(object control)
		{
			return ((global::System.Windows.Forms.Control)(control)).Focused;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFocusedItem(object listView)
		{
			return ((global::System.Windows.Forms.ListView)(listView)).FocusedItem;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SelectControl(object control)
		{
			((global::System.Windows.Forms.Control)(control)).Select();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StopTimer(object timer)
		{
			((global::System.Windows.Forms.Timer)(timer)).Stop();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartTimer(object timer)
		{
			((global::System.Windows.Forms.Timer)(timer)).Start();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsItemSelected(object item)
		{
			return ((global::System.Windows.Forms.ListViewItem)(item)).Selected;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetListViewItemIndex(object items, object item)
		{
			return ((global::System.Windows.Forms.ListView.ListViewItemCollection)(items)).IndexOf(((global::System.Windows.Forms.ListViewItem)(item)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPlayImage()
		{
			return (global::AlnoZa.Resources.CommonData.Play);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object item, object text)
		{
			((global::System.Windows.Forms.ToolStripItem)(item)).Text = ((string)(text));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object listControl)
		{
			return ((global::System.Windows.Forms.ListControl)(listControl)).SelectedIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemEnabled(object item, bool enabled)
		{
			((global::System.Windows.Forms.ToolStripItem)(item)).Enabled = enabled;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsToolStripItemEnabled(object item)
		{
			return ((global::System.Windows.Forms.ToolStripItem)(item)).Enabled;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDropDownItems(object item)
		{
			return ((global::System.Windows.Forms.ToolStripDropDownItem)(item)).DropDownItems;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearToolStripItems(object items)
		{
			((global::System.Windows.Forms.ToolStripItemCollection)(items)).Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListViewItemTag(object item)
		{
			return ((global::System.Windows.Forms.ListViewItem)(item)).Tag;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddToolStripButton(object items, object text, object image, object onClick)
		{
			return ((global::System.Windows.Forms.ToolStripItemCollection)(items)).Add(((string)(text)), ((global::System.Drawing.Image)(image)), ((global::System.EventHandler)(onClick)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTag(object item, object tag)
		{
			((global::System.Windows.Forms.ToolStripItem)(item)).Tag = tag;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetIntCollectionCount(object collection)
		{
			return ((global::System.Collections.Generic.ICollection<int>)(collection)).Count;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemAt(object items, int index)
		{
			return ((global::System.Windows.Forms.ToolStripItemCollection)(items))[index];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMenuItemChecked(object item, bool isChecked)
		{
			((global::System.Windows.Forms.ToolStripMenuItem)(item)).Checked = isChecked;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName)
		{
			return global::System.Diagnostics.Process.Start(((string)(fileName)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStopImage()
		{
			return (global::AlnoZa.Resources.CommonData.Stop);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOpenInExternalPlayerText()
		{
			return (global::AlnoZa.Resources.CommonData.OpenInExternalPlayer);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.DialogResult ShowCommonDialog(object dialog, object owner)
		{
			return ((global::System.Windows.Forms.CommonDialog)(dialog)).ShowDialog(((global::System.Windows.Forms.IWin32Window)(owner)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object dialog)
		{
			return ((global::System.Windows.Forms.FileDialog)(dialog)).FileName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteText(object writer, object text)
		{
			((global::System.IO.TextWriter)(writer)).Write(((string)(text)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object writer)
		{
			((global::System.IO.TextWriter)(writer)).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadLineFromReader(object reader)
		{
			return ((global::System.IO.TextReader)(reader)).ReadLine();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFileNameFromPath(object path)
		{
			return global::System.IO.Path.GetFileName(((string)(path)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((global::System.IO.TextReader)(reader)).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringBuilderLength(object builder)
		{
			return ((global::System.Text.StringBuilder)(builder)).Length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFilesNotOpenedMessage()
		{
			return (global::AlnoZa.Resources.CommonData.FilesNotOpened);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second, object third)
		{
			return global::System.String.Concat(((string)(first)), ((string)(second)), ((string)(third)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWarningCaption()
		{
			return (global::AlnoZa.Resources.CommonData.Warning);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.DialogResult ShowMessage(object text, object caption)
		{
			return global::System.Windows.Forms.MessageBox.Show(((string)(text)), ((string)(caption)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearListViewItems(object items)
		{
			((global::System.Windows.Forms.ListView.ListViewItemCollection)(items)).Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CombinePaths(object first, object second)
		{
			return global::System.IO.Path.Combine(((string)(first)), ((string)(second)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsSameString(object first, object second)
		{
			return ((string)(first)).Equals(((string)(second)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetMarshalSize(object structure)
		{
			return global::System.Runtime.InteropServices.Marshal.SizeOf(structure);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object IconFromHandle(global::System.IntPtr handle)
		{
			return global::System.Drawing.Icon.FromHandle(handle);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CloneIcon(object icon)
		{
			return ((global::System.Drawing.Icon)(icon)).Clone();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProgressImage()
		{
			return (global::AlnoZa.Resources.CommonData.Progress);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Color GetWindowTextColor()
		{
			return (global::System.Drawing.SystemColors.WindowText);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object comboBox)
		{
			return ((global::System.Windows.Forms.ComboBox)(comboBox)).Items;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearComboBoxItems(object items)
		{
			((global::System.Windows.Forms.ComboBox.ObjectCollection)(items)).Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddComboBoxItem(object items, object item)
		{
			return ((global::System.Windows.Forms.ComboBox.ObjectCollection)(items)).Add(item);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object resourceManager, object name)
		{
			return ((global::System.Resources.ResourceManager)(resourceManager)).GetString(((string)(name)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object part)
		{
			return ((string)(text)).Contains(((string)(part)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetContinueText()
		{
			return (global::AlnoZa.Resources.CommonData.Continue);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetInformationCaption()
		{
			return (global::AlnoZa.Resources.CommonData.Information);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.DialogResult ShowMessageWithOptions(object text, object caption, global::System.Windows.Forms.MessageBoxButtons buttons, global::System.Windows.Forms.MessageBoxIcon icon)
		{
			return global::System.Windows.Forms.MessageBox.Show(((string)(text)), ((string)(caption)), buttons, icon);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveComboSelectionHandler(object comboBox, object handler)
		{
			((global::System.Windows.Forms.ComboBox)(comboBox)).SelectedIndexChanged -= ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object listControl, int index)
		{
			((global::System.Windows.Forms.ListControl)(listControl)).SelectedIndex = index;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddComboSelectionHandler(object comboBox, object handler)
		{
			((global::System.Windows.Forms.ComboBox)(comboBox)).SelectedIndexChanged += ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetErrorCaption()
		{
			return (global::AlnoZa.Resources.CommonData.Error);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.DialogResult ShowMessageWithOwner(object owner, object text, object caption)
		{
			return global::System.Windows.Forms.MessageBox.Show(((global::System.Windows.Forms.IWin32Window)(owner)), ((string)(text)), ((string)(caption)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNotEnoughSpaceMessage()
		{
			return (global::AlnoZa.Resources.CommonData.NotEnoughSpace);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDragData(object args)
		{
			return ((global::System.Windows.Forms.DragEventArgs)(args)).Data;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDataFromObject(object dataObject, object format, bool autoConvert)
		{
			return ((global::System.Windows.Forms.IDataObject)(dataObject)).GetData(((string)(format)), autoConvert);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ToLowerString(object text)
		{
			return ((string)(text)).ToLower();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringCollectionCount(object collection)
		{
			return ((global::System.Collections.Generic.ICollection<string>)(collection)).Count;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasDataFormat(object dataObject, object format)
		{
			return ((global::System.Windows.Forms.IDataObject)(dataObject)).GetDataPresent(((string)(format)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, global::System.Windows.Forms.DragDropEffects effect)
		{
			((global::System.Windows.Forms.DragEventArgs)(args)).Effect = effect;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BeginInitialize(object component)
		{
			((global::System.ComponentModel.ISupportInitialize)(component)).BeginInit();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((global::System.Windows.Forms.Control)(control)).SuspendLayout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendContainerLayout(object control)
		{
			((global::System.Windows.Forms.Control)(control)).SuspendLayout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Color GetControlDarkDarkColor()
		{
			return (global::System.Drawing.SystemColors.ControlDarkDark);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ApplyComponentResources(object resources, object component, object name)
		{
			((global::System.ComponentModel.ComponentResourceManager)(resources)).ApplyResources(component, ((string)(name)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name)
		{
			((global::System.Windows.Forms.Control)(control)).Name = ((string)(name));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAllowDrop(object control, bool allowDrop)
		{
			((global::System.Windows.Forms.Control)(control)).AllowDrop = allowDrop;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Color GetLightYellowColor()
		{
			return (global::System.Drawing.Color.LightYellow);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPanelBorderStyle(object panel, global::System.Windows.Forms.BorderStyle borderStyle)
		{
			((global::System.Windows.Forms.Panel)(panel)).BorderStyle = borderStyle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetChildControls(object control)
		{
			return ((global::System.Windows.Forms.Control)(control)).Controls;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object controls, object control)
		{
			((global::System.Windows.Forms.Control.ControlCollection)(controls)).Add(((global::System.Windows.Forms.Control)(control)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMaximumSize(object control, global::System.Drawing.Size size)
		{
			((global::System.Windows.Forms.Control)(control)).MaximumSize = size;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMinimumSize(object control, global::System.Drawing.Size size)
		{
			((global::System.Windows.Forms.Control)(control)).MinimumSize = size;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDragDropHandler(object control, object handler)
		{
			((global::System.Windows.Forms.Control)(control)).DragDrop += ((global::System.Windows.Forms.DragEventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDragEnterHandler(object control, object handler)
		{
			((global::System.Windows.Forms.Control)(control)).DragEnter += ((global::System.Windows.Forms.DragEventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPictureBoxBorderStyle(object pictureBox, global::System.Windows.Forms.BorderStyle borderStyle)
		{
			((global::System.Windows.Forms.PictureBox)(pictureBox)).BorderStyle = borderStyle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPictureBoxTabStop(object pictureBox, bool tabStop)
		{
			((global::System.Windows.Forms.PictureBox)(pictureBox)).TabStop = tabStop;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComboBoxDropDownStyle(object comboBox, global::System.Windows.Forms.ComboBoxStyle style)
		{
			((global::System.Windows.Forms.ComboBox)(comboBox)).DropDownStyle = style;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormattingEnabled(object listControl, bool enabled)
		{
			((global::System.Windows.Forms.ListControl)(listControl)).FormattingEnabled = enabled;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonImage(object button, object image)
		{
			((global::System.Windows.Forms.ButtonBase)(button)).Image = ((global::System.Drawing.Image)(image));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetUseVisualStyleBackColor(object button, bool useVisualStyle)
		{
			((global::System.Windows.Forms.ButtonBase)(button)).UseVisualStyleBackColor = useVisualStyle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlClickHandler(object control, object handler)
		{
			((global::System.Windows.Forms.Control)(control)).Click += ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListViewColumns(object listView)
		{
			return ((global::System.Windows.Forms.ListView)(listView)).Columns;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddColumnHeaders(object columns, object headers)
		{
			((global::System.Windows.Forms.ListView.ColumnHeaderCollection)(columns)).AddRange(((global::System.Windows.Forms.ColumnHeader[])(headers)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetContextMenuStrip(object control, object menu)
		{
			((global::System.Windows.Forms.Control)(control)).ContextMenuStrip = ((global::System.Windows.Forms.ContextMenuStrip)(menu));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFullRowSelect(object listView, bool fullRowSelect)
		{
			((global::System.Windows.Forms.ListView)(listView)).FullRowSelect = fullRowSelect;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetListViewHeaderStyle(object listView, global::System.Windows.Forms.ColumnHeaderStyle style)
		{
			((global::System.Windows.Forms.ListView)(listView)).HeaderStyle = style;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHideSelection(object listView, bool hideSelection)
		{
			((global::System.Windows.Forms.ListView)(listView)).HideSelection = hideSelection;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCompatibleStateImageBehavior(object listView, bool useCompatible)
		{
			((global::System.Windows.Forms.ListView)(listView)).UseCompatibleStateImageBehavior = useCompatible;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetListViewView(object listView, global::System.Windows.Forms.View view)
		{
			((global::System.Windows.Forms.ListView)(listView)).View = view;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddListViewSelectionHandler(object listView, object handler)
		{
			((global::System.Windows.Forms.ListView)(listView)).SelectedIndexChanged += ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object toolStrip)
		{
			return ((global::System.Windows.Forms.ToolStrip)(toolStrip)).Items;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object newItems)
		{
			((global::System.Windows.Forms.ToolStripItemCollection)(items)).AddRange(((global::System.Windows.Forms.ToolStripItem[])(newItems)));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDropDownOpeningHandler(object dropDown, object handler)
		{
			((global::System.Windows.Forms.ToolStripDropDown)(dropDown)).Opening += ((global::System.ComponentModel.CancelEventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object item, object name)
		{
			((global::System.Windows.Forms.ToolStripItem)(item)).Name = ((string)(name));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddToolStripItemClickHandler(object item, object handler)
		{
			((global::System.Windows.Forms.ToolStripItem)(item)).Click += ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Color GetControlColor()
		{
			return (global::System.Drawing.SystemColors.Control);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMultiselect(object dialog, bool multiselect)
		{
			((global::System.Windows.Forms.OpenFileDialog)(dialog)).Multiselect = multiselect;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRestoreDirectory(object dialog, bool restoreDirectory)
		{
			((global::System.Windows.Forms.FileDialog)(dialog)).RestoreDirectory = restoreDirectory;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDefaultExtension(object dialog, object extension)
		{
			((global::System.Windows.Forms.FileDialog)(dialog)).DefaultExt = ((string)(extension));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTimerTickHandler(object timer, object handler)
		{
			((global::System.Windows.Forms.Timer)(timer)).Tick += ((global::System.EventHandler)(handler));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(object container, global::System.Windows.Forms.AutoScaleMode mode)
		{
			((global::System.Windows.Forms.ContainerControl)(container)).AutoScaleMode = mode;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControls(object control)
		{
			return ((global::System.Windows.Forms.Control)(control)).Controls;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormBorderStyle(object form, global::System.Windows.Forms.FormBorderStyle borderStyle)
		{
			((global::System.Windows.Forms.Form)(form)).FormBorderStyle = borderStyle;
		}

		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.ToolStrip toolStrip;
		private global::System.Windows.Forms.ToolStripButton addFilesButton;
		private global::System.Windows.Forms.ToolStripButton removeButton;
		private global::System.Windows.Forms.ToolStripButton clearButton;
		private global::System.Windows.Forms.ToolStripButton moveUpButton;
		private global::System.Windows.Forms.ToolStripButton moveDownButton;
		private global::System.Windows.Forms.ToolStripButton playStopButton;
		private global::System.Windows.Forms.ToolStripButton optionsButton;
		private global::AlnoZa.Controls.SkinListView skinListView;
		private global::System.Windows.Forms.ColumnHeader numberColumn;
		private global::System.Windows.Forms.ColumnHeader titleColumn;
		private global::System.Windows.Forms.ColumnHeader lengthColumn;
		private global::System.Windows.Forms.ContextMenuStrip listMenu;
		private global::System.Windows.Forms.ToolStripMenuItem playMenuItem;
		private global::System.Windows.Forms.ToolStripMenuItem removeMenuItem;
		private global::System.Windows.Forms.ToolStripMenuItem clearMenuItem;
		private global::System.Windows.Forms.ToolStripMenuItem audioTracksMenuItem;
		private global::System.Windows.Forms.Panel bottomPanel;
		private global::System.Windows.Forms.Label recorderLabel;
		private global::System.Windows.Forms.ComboBox recorderCombo;
		private global::System.Windows.Forms.Button burnButton;
		private global::System.Windows.Forms.OpenFileDialog openFileDialog;
		private global::System.Windows.Forms.Timer refreshTimer;

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.toolStrip = new global::System.Windows.Forms.ToolStrip();
			this.addFilesButton = new global::System.Windows.Forms.ToolStripButton();
			this.removeButton = new global::System.Windows.Forms.ToolStripButton();
			this.clearButton = new global::System.Windows.Forms.ToolStripButton();
			this.moveUpButton = new global::System.Windows.Forms.ToolStripButton();
			this.moveDownButton = new global::System.Windows.Forms.ToolStripButton();
			this.playStopButton = new global::System.Windows.Forms.ToolStripButton();
			this.optionsButton = new global::System.Windows.Forms.ToolStripButton();
			this.skinListView = new global::AlnoZa.Controls.SkinListView();
			this.numberColumn = new global::System.Windows.Forms.ColumnHeader();
			this.titleColumn = new global::System.Windows.Forms.ColumnHeader();
			this.lengthColumn = new global::System.Windows.Forms.ColumnHeader();
			this.listMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.playMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.removeMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.clearMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.audioTracksMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.bottomPanel = new global::System.Windows.Forms.Panel();
			this.recorderLabel = new global::System.Windows.Forms.Label();
			this.recorderCombo = new global::System.Windows.Forms.ComboBox();
			this.burnButton = new global::System.Windows.Forms.Button();
			this.openFileDialog = new global::System.Windows.Forms.OpenFileDialog();
			this.refreshTimer = new global::System.Windows.Forms.Timer(this.components);
			SuspendContainerLayout(this.toolStrip);
			SuspendContainerLayout(this.listMenu);
			SuspendContainerLayout(this.bottomPanel);
			SuspendControlLayout(this);
			//
			// toolStrip
			//
			AddToolStripItems(GetToolStripItems(this.toolStrip), new global::System.Windows.Forms.ToolStripItem[] {
				this.addFilesButton, this.removeButton, this.clearButton, this.moveUpButton, this.moveDownButton, this.playStopButton, this.optionsButton});
			SetControlName(this.toolStrip, "toolStrip");
			SetToolStripItemName(this.addFilesButton, "addFilesButton");
			AddToolStripItemClickHandler(this.addFilesButton, new global::System.EventHandler(this.OnAddFilesClick));
			SetToolStripItemName(this.removeButton, "removeButton");
			AddToolStripItemClickHandler(this.removeButton, new global::System.EventHandler(this.OnRemoveSelected));
			SetToolStripItemName(this.clearButton, "clearButton");
			AddToolStripItemClickHandler(this.clearButton, new global::System.EventHandler(this.OnClearItems));
			SetToolStripItemName(this.moveUpButton, "moveUpButton");
			AddToolStripItemClickHandler(this.moveUpButton, new global::System.EventHandler(this.OnMoveSelectedUp));
			SetToolStripItemName(this.moveDownButton, "moveDownButton");
			AddToolStripItemClickHandler(this.moveDownButton, new global::System.EventHandler(this.OnMoveSelectedDown));
			SetToolStripItemName(this.playStopButton, "playStopButton");
			this.playStopButton.Image = (global::System.Drawing.Image)GetPlayImage();
			AddToolStripItemClickHandler(this.playStopButton, new global::System.EventHandler(this.OnPlayStopClick));
			SetToolStripItemName(this.optionsButton, "optionsButton");
			AddToolStripItemClickHandler(this.optionsButton, new global::System.EventHandler(this.OnOptionsClick));
			//
			// skinListView
			//
			AddColumnHeaders(GetListViewColumns(this.skinListView), new global::System.Windows.Forms.ColumnHeader[] {
				this.numberColumn, this.titleColumn, this.lengthColumn});
			this.numberColumn.Name = "numberColumn";
			this.numberColumn.Width = 40;
			this.titleColumn.Name = "titleColumn";
			this.titleColumn.Width = 560;
			this.lengthColumn.Name = "lengthColumn";
			this.lengthColumn.Width = 80;
			SetControlName(this.skinListView, "skinListView");
			SetAllowDrop(this.skinListView, true);
			SetContextMenuStrip(this.skinListView, this.listMenu);
			SetFullRowSelect(this.skinListView, true);
			SetHideSelection(this.skinListView, false);
			SetCompatibleStateImageBehavior(this.skinListView, false);
			SetListViewView(this.skinListView, global::System.Windows.Forms.View.Details);
			this.skinListView.Dock = global::System.Windows.Forms.DockStyle.Fill;
			AddDragEnterHandler(this.skinListView, new global::System.Windows.Forms.DragEventHandler(this.OnListDragEnter));
			AddDragDropHandler(this.skinListView, new global::System.Windows.Forms.DragEventHandler(this.OnListDragDrop));
			AddListViewSelectionHandler(this.skinListView, new global::System.EventHandler(this.OnListSelectionChanged));
			//
			// listMenu
			//
			AddToolStripItems(GetToolStripItems(this.listMenu), new global::System.Windows.Forms.ToolStripItem[] {
				this.playMenuItem, this.removeMenuItem, this.clearMenuItem, this.audioTracksMenuItem});
			SetControlName(this.listMenu, "listMenu");
			AddDropDownOpeningHandler(this.listMenu, new global::System.ComponentModel.CancelEventHandler(this.OnMenuOpening));
			SetToolStripItemName(this.playMenuItem, "playMenuItem");
			AddToolStripItemClickHandler(this.playMenuItem, new global::System.EventHandler(this.OnPlayStopClick));
			SetToolStripItemName(this.removeMenuItem, "removeMenuItem");
			AddToolStripItemClickHandler(this.removeMenuItem, new global::System.EventHandler(this.OnRemoveSelected));
			SetToolStripItemName(this.clearMenuItem, "clearMenuItem");
			AddToolStripItemClickHandler(this.clearMenuItem, new global::System.EventHandler(this.OnClearItems));
			SetToolStripItemName(this.audioTracksMenuItem, "audioTracksMenuItem");
			//
			// bottomPanel
			//
			AddChildControl(GetChildControls(this.bottomPanel), this.recorderLabel);
			AddChildControl(GetChildControls(this.bottomPanel), this.recorderCombo);
			AddChildControl(GetChildControls(this.bottomPanel), this.burnButton);
			SetControlName(this.bottomPanel, "bottomPanel");
			this.bottomPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Height = 44;
			SetControlName(this.recorderLabel, "recorderLabel");
			this.recorderLabel.SetBounds(8, 14, 90, 20);
			SetControlName(this.recorderCombo, "recorderCombo");
			SetComboBoxDropDownStyle(this.recorderCombo, global::System.Windows.Forms.ComboBoxStyle.DropDownList);
			SetFormattingEnabled(this.recorderCombo, true);
			this.recorderCombo.SetBounds(100, 11, 300, 24);
			SetControlName(this.burnButton, "burnButton");
			this.burnButton.SetBounds(680, 8, 110, 30);
			SetUseVisualStyleBackColor(this.burnButton, true);
			AddControlClickHandler(this.burnButton, new global::System.EventHandler(this.OnPrepareBurn));
			//
			// openFileDialog
			//
			SetMultiselect(this.openFileDialog, true);
			SetRestoreDirectory(this.openFileDialog, true);
			SetDefaultExtension(this.openFileDialog, "mp3");
			//
			// refreshTimer
			//
			this.refreshTimer.Interval = 100;
			AddTimerTickHandler(this.refreshTimer, new global::System.EventHandler(this.OnRefreshTimerTick));
			//
			// Main
			//
			SetAutoScaleMode(this, global::System.Windows.Forms.AutoScaleMode.Font);
			this.ClientSize = new global::System.Drawing.Size(800, 440);
			AddChildControl(GetControls(this), this.skinListView);
			AddChildControl(GetControls(this), this.bottomPanel);
			AddChildControl(GetControls(this), this.toolStrip);
			SetMinimumSize(this, new global::System.Drawing.Size(560, 300));
			SetControlName(this, "Main");
			this.Icon = global::FreeAudioCDBurner.Properties.Resources.MainIcon;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			ResumeControlLayout(this.toolStrip, false);
			PerformControlLayout(this.toolStrip);
			ResumeControlLayout(this.listMenu, false);
			ResumeControlLayout(this.bottomPanel, false);
			ResumeControlLayoutOnce(this, false);
			PerformControlLayoutOnce(this);
		}
	}
}
