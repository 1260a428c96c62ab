/*
 * A user control base class that stores a material folder and an operation result string, and
 * keeps a list of changed handlers that subclasses raise by calling OnChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Controls
{
	public class MaterialControl : UserControl
	{
		[Description("素材文件夹")]
		[Category("自定义属性")]
		public string MaterialFolder
		{
			get
			{
				return this.materialFolder;
			}
			set
			{
				this.materialFolder = value;
			}
		}

		[Category("自定义属性")]
		[Description("用户操作结果，0,1;1,2;2,5;第一个数字是目标位置，第二个数字是小图号")]
		public string OperationResult
		{
			get
			{
				return this.operationResult;
			}
			set
			{
				this.operationResult = value;
			}
		}

		/// <summary>
		/// Handlers are combined into the private changed delegate; OnChanged invokes them with
		/// this control as the sender.
		/// </summary>
		public void AddChangedHandler(EventHandler handler)
		{
			this.changed = (EventHandler)Delegate.Combine(this.changed, handler);
		}

		public void RemoveChangedHandler(EventHandler handler)
		{
			this.changed = (EventHandler)Delegate.Remove(this.changed, handler);
		}

		protected virtual void OnChanged(EventArgs e)
		{
			// The delegate is copied to a local first, so a handler removed after the null check
			// cannot leave a null to invoke.
			EventHandler eventHandler = this.changed;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		private string materialFolder;

		private string operationResult;

		private EventHandler changed;
	}
}
