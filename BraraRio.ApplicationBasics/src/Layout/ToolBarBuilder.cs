using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.ApplicationBasics.Layout
{
	/// <summary>
	/// Creates toolbars and tools:
	/// Usage: 
	/// 1) Instatiate ToolBarBuilder
	/// 2) AddToolbar
	/// 3) AddTool to Toolbar
	/// 4) Use GetTool to get the tool by name 
	/// </summary>
	public class ToolBarBuilder
	{
		/// <summary>
		/// Every method below dereferences this field, so a builder made with a null manager fails
		/// on its first call.
		/// </summary>
		private UltraToolbarsManager _ultraToolbarsManager;
		private System.Windows.Forms.Control _parent;
		private System.Windows.Forms.Timer tToolBlink;
		private Shared.ViewStyles _style;
		
		#region Constructor, Destructor
		/// <summary>
		/// Constructor for a manager whose toolbars are placed in its DockWithinContainer
		/// </summary>
		/// <param name="ultraToolbarsManager"></param>
		public ToolBarBuilder(UltraToolbarsManager ultraToolbarsManager)
			: this(ultraToolbarsManager, (Control)ultraToolbarsManager?.DockWithinContainer)
		{
		}

		/// <summary>
		/// Constructor for MdiParent (the Toolbars will be placed at form)
		/// </summary>
		/// <param name="ultraToolbarsManager"></param>
		/// <param name="form"></param>
		public ToolBarBuilder(UltraToolbarsManager ultraToolbarsManager, System.Windows.Forms.Form form)
		{
			// With a null manager the form is not stored either, and the builder stays unusable.
			if(ultraToolbarsManager != null)
			{
				this._ultraToolbarsManager = ultraToolbarsManager;  
				this._parent = form;
			}
		}

		/// <summary>
		/// Constructor for Form (the Toolbars will be placed at from)
		/// </summary>
		/// <param name="ultraToolbarsManager"></param>
		/// <param name="control"></param>
		public ToolBarBuilder(UltraToolbarsManager ultraToolbarsManager, Control control)
		{
			// Same rule as the form constructor: both fields are set only when a manager is given.
			if(ultraToolbarsManager != null)
			{
				this._ultraToolbarsManager = ultraToolbarsManager;  
				this._parent = control;
			}
		} 
		#endregion
	
		#region Methodes
		/// <summary>
		/// Gets the ToolBarManager
		///</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get {return this._ultraToolbarsManager;}				
		}

		/// <summary>
		/// Adds a Toolbar an set the properties
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public UltraToolbar AddToolbar(string Name)
		{
			return AddToolbar(Name, -1, false, false);
		}


		/// <summary>
		/// Adds a Toolbar an set the properties
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="DockedRow"></param>
		/// <returns></returns>
		public UltraToolbar AddToolbar(string Name, int DockedRow)
		{
			return AddToolbar(Name, DockedRow, false, false);
		}

		/// <summary>
		/// Adds a Toolbar an set the properties
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="DockedRow"></param>
		/// <param name="IsMainMenuBar"></param>
		/// <returns></returns>
		public UltraToolbar AddToolbar(string Name, int DockedRow, bool IsMainMenuBar)
		{
			return AddToolbar(Name, DockedRow, IsMainMenuBar, false);
		}

		/// <summary>
		/// Adds a Toolbar an set the properties
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="DockedRow"></param>
		/// <param name="IsMainMenuBar"></param>
		/// <param name="FillEntireRow"></param>
		/// <returns>An UltraToolbar object</returns>
		public UltraToolbar AddToolbar(string Name, int DockedRow, bool IsMainMenuBar, bool FillEntireRow) 
		{	
			// The count is taken before the add so a failed or refused add can be told apart from
			// a successful one.
			int ToolbarCount =_ultraToolbarsManager.Toolbars.Count; 
			_ultraToolbarsManager.Toolbars.AddToolbar(Name);

			// Only a grown collection counts as success; otherwise the method returns null and the
			// caller must check for it.
			if (_ultraToolbarsManager.Toolbars.Count > ToolbarCount)
			{
				// Get the new toolbar
				UltraToolbar myToolbar = _ultraToolbarsManager.Toolbars[_ultraToolbarsManager.Toolbars.Count - 1];  

				// A DockedRow of -1 is what the shorter overloads pass when no row is requested.
				myToolbar.DockedRow = DockedRow;
				myToolbar.Text = Name;
				myToolbar.IsMainMenuBar = IsMainMenuBar;
				myToolbar.FillEntireRow = FillEntireRow;

				try
				{                    
                    // Forms (also derived ones) and other container controls take the toolbar themselves.
                    if (this._parent is ContainerControl)
					    myToolbar.DockWithinContainer = (ContainerControl)this._parent;
                    else 
                        myToolbar.DockWithinContainer = (UltraToolbarsDockArea)this._parent;
				}
				catch(Exception ex)
				{
					// Any cast failure is rewrapped with the original as inner exception, so the
					// toolbar already added to the manager stays in its collection.
					throw new Exception("Sollte normalerweise nicht mehr auftreten",ex);
                    
				}
				return myToolbar;
			}

			return null;
		}


		/// <summary>
		/// Gets a Toolbar by its Name
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public UltraToolbar GetToolbar(string Name) 
		{
			// Checking Exists first turns an unknown name into null instead of an indexer
			// exception.
			if (_ultraToolbarsManager.Toolbars.Exists(Name))
			{
				return _ultraToolbarsManager.Toolbars[Name];
			}
			else
			{
				return null;
			}
		}

		
		
		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName) 
		{
			// The default Shortcut value stands for "no shortcut" in all of the shorter overloads.
			return AddToolbarTool(toolbarName, toolName, "", ToolType.Button, "", new Shortcut());
		}

		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="toolCaption">Caption</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName, string toolCaption) 
		{
			return AddToolbarTool(toolbarName, toolName, toolCaption, ToolType.Button, "", new Shortcut());
		}
		
		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="toolCaption">Caption</param>
		/// <param name="Type">Toolt Type</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName, string toolCaption, ToolType Type) 
		{
			return AddToolbarTool(toolbarName, toolName, toolCaption, Type, "", new Shortcut());
		}

		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="toolCaption">Caption</param>
		/// <param name="Type">Toolt Type</param>
		/// <param name="toolTip">ToolTip</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName, string toolCaption, ToolType Type, string toolTip) 
		{
			return AddToolbarTool(toolbarName, toolName, toolCaption, Type, toolTip, new Shortcut());
		}


		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="toolCaption">Caption</param>
		/// <param name="Type">Toolt Type</param>
		/// <param name="toolTip">ToolTip</param>
		/// <param name="Shortcut">Shortcut Key</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName, string toolCaption, ToolType Type, string toolTip, Shortcut Shortcut) 
		{
			// An unknown toolbar returns null without creating any tool in the manager's pool.
			UltraToolbar Toolbar = GetToolbar(toolbarName); 
			if(Toolbar != null)
			{
				// The tool is created first in the shared pool and only then placed on the toolbar
				// by key, so the names must match.
				ToolBase tool = AddTool(toolName, toolCaption, Type, toolTip, Shortcut, null, ToolDisplayStyle.ImageOnlyOnToolbars);
				// The toolbar entry is a new instance of the pooled tool, found by the same name.
				Toolbar.Tools.AddTool(toolName);

				return tool;
			}
			
			return null;
		}

		
		/// <summary>
		/// Adds a Button to the given Toolbar
		/// </summary>
		/// <param name="toolbarName">ToolbarName</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="toolCaption">Caption</param>
		/// <param name="Type">Toolt Type</param>
		/// <param name="toolTip">ToolTip</param>
		/// <param name="Shortcut">Shortcut Key</param>
		/// <param name="Image">Icon of the Toolbutton</param>
		/// <param name="DisplayStyle">Stil</param>
		/// <returns>ButtonTool</returns>
		public ToolBase AddToolbarTool(string toolbarName, string toolName, string toolCaption, ToolType Type, string toolTip, Shortcut Shortcut, Icon Image, ToolDisplayStyle DisplayStyle) 
		{
			// Same order as the overload above: the pooled tool must exist before the toolbar can
			// reference it by name.
			UltraToolbar Toolbar = GetToolbar(toolbarName); 
			if(Toolbar != null)
			{
				ToolBase tool = AddTool(toolName, toolCaption, Type, toolTip, Shortcut, Image, DisplayStyle);
				Toolbar.Tools.AddTool(toolName);

				return tool;
			}
			
			return null;
		}
	
		
		
		/// <summary>
		/// Adds a PopUp Menue
		/// </summary>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public PopupMenuTool AddContextMenu(string toolName) 
		{
			// Without a caption, shortcut or image the menu is still registered in the pool under
			// toolName.
			return AddContextMenu(toolName, "", new Shortcut(), null);
            
		}

		/// <summary>
		/// Adds a PopUp Menue
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <returns></returns>
		public PopupMenuTool AddContextMenu(string toolName, string toolCaption) 
		{
			return AddContextMenu(toolName, toolCaption, new Shortcut(), null);
		}

		/// <summary>
		/// Adds a PopUp Menue
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Shortcut"></param>
		/// <returns></returns>
		public PopupMenuTool AddContextMenu(string toolName, string toolCaption, Shortcut Shortcut) 
		{
			return AddContextMenu(toolName, toolCaption, Shortcut, null);
		}

		/// <summary>
		/// Adds a PopUp Menue
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Shortcut"></param>
		/// <param name="Image"></param>
		/// <returns></returns>
		public PopupMenuTool AddContextMenu(string toolName, string toolCaption, Shortcut Shortcut, Icon Image) 
		{
			// A constructor never returns null, so the check below always passes.
			PopupMenuTool tool = new PopupMenuTool(toolName);
			if(tool != null ) 
			{      
				tool.SharedProps.Caption = toolCaption;            
				// This hides only the pooled instance; copies placed on toolbars or menus set
				// their own visibility.
				tool.InstanceProps.Visible = false; // define that this menu is invisible     

				tool.SharedProps.Shortcut = Shortcut;

				// The menu is added only to the pool, not to a toolbar; it is reached by name, for
				// example through AddPopUpTool.
				this._ultraToolbarsManager.Tools.Add(tool);
			}

			return tool;
		}


		/// <summary>
		/// Gest a Tool of the toolbars
		/// </summary>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public ToolBase GetTool(string toolName)
		{
            // Indexing by key goes straight to the manager's collection, with no Exists check like
            // the one used for toolbars.
            return this._ultraToolbarsManager.Tools[toolName];
		}

		
		/// <summary>
		/// Gets a given Tool in a given Toolbar
		/// </summary>
		/// <param name="toolbarName"></param>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public ToolBase GetTool(string toolbarName, string toolName) 
		{
			// GetToolbar already returns UltraToolbar, so the "as" cast never changes the result.
			UltraToolbar myToolbar = GetToolbar(toolbarName) as UltraToolbar;
			if (myToolbar != null)
			{
				ToolBase myTool = myToolbar.Tools[toolName];

				if (myTool != null)
				{
					return myTool; 
				}
			}
			
			return null;
		}

		
		/// <summary>
		/// Gets a given Tool in a given Toolbar
		/// </summary>
		/// <param name="toolbarName"></param>
		/// <param name="popUpMenutoolName"></param>
		/// <param name="Toolname"></param>
		/// <returns></returns>
		public ToolBase GetTool(string toolbarName, string popUpMenutoolName, string Toolname) 
		{
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			
			if (myToolbar != null)
			{
				// Only the direct entries of the toolbar are searched, so popup menus nested
				// inside other popups are not found.
				foreach (ToolBase tool in myToolbar.Tools) 
				{      
					// An exact type comparison skips subclasses of PopupMenuTool.
					if (tool.GetType() == typeof(PopupMenuTool)) 
					{
						PopupMenuTool mytool = (PopupMenuTool) tool;

						if (mytool.Key == popUpMenutoolName)
						{
							foreach (ToolBase tl in mytool.Tools)
							{
								if (tl.Key == Toolname)
								{
									// The first match by key wins; if the same key sits in several
									// menus the later ones are never reached.
									return tl;
								}
							}
						}
					}
				}
			}

			return null;
		}

		
		/// <summary>
		/// Gets the position of a given Tool in the specific Toolbar
		/// </summary>
		/// <param name="toolbarName"></param>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public int GetToolToolbarPos(string toolbarName, string toolName) 
		{
			// Returns -1 both for an unknown toolbar and for a tool that is not on it.
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			
			if ((myToolbar != null) && (myToolbar.Tools.Exists(toolName)))
			{
				return myToolbar.Tools.IndexOf(toolName);
			}

			return -1;
		}


		/// <summary>
		/// Gets the position of a given Tool in the specific PopUp Menu in a specific Toolbar
		/// </summary>
		/// <param name="toolbarName"></param>
		/// <param name="popUpMenutoolName"></param>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public int GetToolToolbarPos(string toolbarName, string popUpMenutoolName, string toolName) 
		{
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			
			if (myToolbar != null)
			{
				foreach (ToolBase tool in myToolbar.Tools) 
				{      
					// This writes a line for every tool inspected, so it runs on each call and
					// fills the console.
					Console.WriteLine("Pr¸fe Menue: '" + tool.SharedProps.Category + "' | '" + tool.SharedProps.Caption + "' | '" + tool.SharedProps.Name + "' | '" + tool.Key + "'");

					if (tool.GetType() == typeof(PopupMenuTool)) 
					{
						PopupMenuTool mytool = (PopupMenuTool) tool;

						if (mytool.Key == popUpMenutoolName)
						{
							foreach (ToolBase tl in mytool.Tools)
							{
								if (tl.Key == toolName)
								{
									return mytool.Tools.IndexOf(toolName);
								}
							}
						}
					}
				}
			}

			return -1;
		}


		/// <summary>
		/// Gets the position of a given Tool in a specific PopUp Menu
		/// </summary>
		/// <param name="PopUpMenuName"></param>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public int GetToolPopupPos(string PopUpMenuName, string toolName) 
		{
			// The menu is looked up in the manager's pool, not on any toolbar, so a menu that was
			// never placed still counts.
			PopupMenuTool myTool = _ultraToolbarsManager.Tools[PopUpMenuName] as PopupMenuTool;
			
			if ((myTool != null) && (myTool.Tools.Exists(toolName)))
			{
				return myTool.Tools.IndexOf(toolName);
			}

			return -1;
		}

		
		/// <summary>
		/// Gets the Point of a Tool in a ToolBar
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="toolbarName"></param>
		/// <returns></returns>
		public Point GetToolPoint(string toolbarName, string toolName) 
		{	
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			if (myToolbar != null)
			{
				ToolBase myTool = myToolbar.Tools[toolName];

                if (myTool != null)
                {
                    // The tool's place on the toolbar, moved by the toolbar's docked location.
                    Point point = myToolbar.DockedLocation;
                    point.Offset(myTool.UIElement.Rect.Location);
                    return point;
                }
            }
			// (0,0) is returned both when the toolbar or tool is missing and as a real location,
			// so callers cannot tell them apart.
			return new Point(0,0);
		}

	
		/// <summary>
		/// Eine Toolbutton blinkt f¸r BlinkCount
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="blinkCount"></param>
		public void ToolBlink(string toolName, int blinkCount) 
		{
			ToolBase myTool = GetTool(toolName);
			if (myTool == null)
				return;
			ToolBlinkStop();
			if (this.tToolBlink == null)
			{
				this.tToolBlink = new System.Windows.Forms.Timer();
				this.tToolBlink.Interval = 500;
				this.tToolBlink.Tick += new EventHandler(t_Tick);
			}
			this.tToolBlink.Tag = new BlinkInfo(myTool, blinkCount);
			this.tToolBlink.Start();
		}
		
		/// <summary>
		/// Stopps all Tool Blinks
		/// </summary>
		public void ToolBlinkStop() 
		{
			BlinkInfo info = this.tToolBlink == null ? null : this.tToolBlink.Tag as BlinkInfo;
			if (info != null)
			{
				this.tToolBlink.Stop();
				this.tToolBlink.Tag = null;
				info.Tool.SharedProps.AppearancesSmall.Appearance.Image = info.IconOri;
			}
		}

		
		/// <summary>
		/// One blink step of the tool in tToolBlink.Tag (started by ToolBlink): its image goes off and on
		/// again; after the last step the blink stops with the image as it was.
		/// </summary>
		private void t_Tick(object sender, System.EventArgs e)
		{
			BlinkInfo info = (BlinkInfo)this.tToolBlink.Tag;
			info.Count++;
			if (info.Count >= info.CountTotal)
				ToolBlinkStop();
			else
				info.Tool.SharedProps.AppearancesSmall.Appearance.Image = info.Count % 2 == 1 ? null : info.IconOri;
		}
		
		
		/// <summary>
		/// Moves a Tool in a Toolbar
		/// </summary>
		/// <param name="toolbarName">Name of the Toolbar</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="newPosition">new absolute position</param>
		public void MoveToolbarTool(string toolbarName, string toolName, int newPosition) 
		{
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			if (myToolbar != null)
			{
				// The tool is looked up again through GetTool, which checks the toolbar a second
				// time.
				ToolBase myTool = GetTool(toolbarName, toolName); 

                if (myTool != null)
                {
                    // newPosition is an absolute index within this toolbar's tool list.
                    myToolbar.Tools.Move(myTool, newPosition);
                }
            }
		}

		
		/// <summary>
		/// Moves a Tool in a PopUpMenu in Toolbar
		/// </summary>
		/// <param name="toolbarName">Name of the Toolbar</param>
		/// <param name="popUpMenutoolName">Name of the Popup menu</param>
		/// <param name="toolName">Name der des Tool</param>
		/// <param name="newPosition">new absolute position</param>
		public void MoveToolbarTool(string toolbarName, string popUpMenutoolName, string toolName, int newPosition) 
		{	
			UltraToolbar myToolbar = GetToolbar(toolbarName);
			if (myToolbar != null)
			{
				// The toolbar is used only to check that the popup is on it; the move is done on
				// the pooled menu by name.
				foreach (ToolBase tool in myToolbar.Tools) 
				{      
					if (tool.GetType() == typeof(PopupMenuTool)) 
					{
						PopupMenuTool mytool = (PopupMenuTool) tool;

						if (mytool.Key == popUpMenutoolName)
						{
							// The loop does not stop after a match, so a menu that appears several
							// times on the toolbar is moved that many times.
							MovePopUpTool(popUpMenutoolName, toolName, newPosition);
						}
					}
				}
			}
		}


		/// <summary>
		/// Moves a Tool within a PopUpMenu
		/// </summary>
		/// <param name="PopUpMenuName">Name of the Popup Menu</param>
		/// <param name="toolName">Name of the Tool</param>
		/// <param name="newPosition">new absolute position</param>
		public void MovePopUpTool(string PopUpMenuName, string toolName, int newPosition) 
		{	
			PopupMenuTool myTool = _ultraToolbarsManager.Tools[PopUpMenuName] as PopupMenuTool;
			
			if (myTool != null)
			{
				foreach (ToolBase tl in myTool.Tools)
				{
					if (tl.Key == toolName)
					{
						// The loop must end right after Move, because moving changes the
						// collection being enumerated.
						myTool.Tools.Move(tl, newPosition);
						break;
					}
				}
			}
		}


		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <returns></returns>
		public ToolBase AddPopUpTool(string PopUpName, string toolName) 
		{
			return AddPopUpTool(PopUpName, toolName, "", ToolType.Button, "", new Shortcut());
		}

		
		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <returns></returns>
		public ToolBase AddPopUpTool(string PopUpName, string toolName, string toolCaption)
		{
			return AddPopUpTool(PopUpName, toolName, toolCaption, ToolType.Button, "", new Shortcut());
		}

		
		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Type"></param>
		/// <returns></returns>
		public ToolBase AddPopUpTool(string PopUpName, string toolName, string toolCaption, ToolType Type)
		{
			return AddPopUpTool(PopUpName, toolName, toolCaption, Type, "", new Shortcut());
		}

		
		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Type"></param>
		/// <param name="toolTip"></param>
		/// <returns></returns>	
		public ToolBase AddPopUpTool(string PopUpName, string toolName, string toolCaption, ToolType Type, string toolTip)
		{
			return AddPopUpTool(PopUpName, toolName, toolCaption, Type, toolTip, new Shortcut());
		}

		
		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Type"></param>
		/// <param name="toolTip"></param>
		/// <param name="Shortcut"></param>
		/// <returns></returns>
		public ToolBase AddPopUpTool(string PopUpName, string toolName, string toolCaption, ToolType Type, string toolTip, Shortcut Shortcut)
		{
			// Unlike toolbar tools, the popup must already exist in the manager's pool, for
			// example from AddContextMenu.
			PopupMenuTool myTool = _ultraToolbarsManager.Tools[PopUpName] as PopupMenuTool;
			
			if (myTool != null)
			{
				ToolBase tool = AddTool(toolName, toolCaption, Type, toolTip, Shortcut, null, ToolDisplayStyle.ImageOnlyOnToolbars);
				// The menu entry refers to the new tool by its shared Name, which is set from
				// toolName.
				myTool.Tools.AddTool(tool.SharedProps.Name);

				return tool; 
			}
			
			return null;
		}

		/// <summary>
		/// Adds a Tool to a PopUpMenu
		/// </summary>
		/// <param name="PopUpName"></param>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Type"></param>
		/// <param name="toolTip"></param>
		/// <param name="Shortcut"></param>
		/// <param name="Image"></param>
		/// <param name="DisplayStyle"></param>
		/// <returns></returns>
		public ToolBase AddPopUpTool(string PopUpName, string toolName, string toolCaption, ToolType Type, string toolTip, Shortcut Shortcut, Icon Image, ToolDisplayStyle DisplayStyle)
		{
			PopupMenuTool myTool = _ultraToolbarsManager.Tools[PopUpName] as PopupMenuTool;
			
			if (myTool != null)
			{
				ToolBase tool = AddTool(toolName, toolCaption, Type, toolTip, Shortcut, Image, DisplayStyle);
				myTool.Tools.AddTool(tool.SharedProps.Name);

				return tool; 
			}
			
			return null;
		}
        #endregion 

        #region Properties
        /// <summary>
        /// That stuff was added to easy the production
        /// </summary>
        public Shared.ViewStyles Style
        {
            set
            {
                _style = value;
            }
            get { return _style; }
        }

        /// <summary>
        /// Indicades if a tool is existing
        /// for easy development
        /// </summary>
        public bool IsToolExist(string toolName)
        {
            // This relies on the indexer returning null for an unknown key; if it throws instead,
            // this method throws too.
            return this._ultraToolbarsManager.Tools[toolName]!=null;
        }

        /// <summary>
        /// Enum for defining the Button Type
        /// </summary>
        public enum ToolType
		{
			Button,
			StateButton,
			Textfeld,
			Label,
			PopUpMenu,
			MDIWindowList,
			ComboBox
		}
        #endregion

        #region Misc
        /// <summary>
		/// Adds a Tool to pools
		/// </summary>
		/// <param name="toolName"></param>
		/// <param name="toolCaption"></param>
		/// <param name="Type"></param>
		/// <param name="toolTip"></param>
		/// <param name="Shortcut"></param>
		/// <param name="Image"></param>
		/// <param name="DisplayStyle"></param>
		/// <returns></returns>
		private ToolBase AddTool(string toolName, string toolCaption, ToolType Type, string toolTip, Shortcut Shortcut, Icon Image, ToolDisplayStyle DisplayStyle)
		{	
			// An unlisted ToolType makes this return null, and the callers' casts pass that null
			// on.
			switch (Type) 
			{
				case ToolType.Button:
					ButtonTool tool = new ButtonTool(toolName);
					
					tool.SharedProps.Caption = toolCaption;            
					// Every pooled tool is hidden; only the copies placed on toolbars or menus are
					// shown.
					tool.InstanceProps.Visible = false; // define that this menu is invisible     

					tool.SharedProps.Shortcut = Shortcut;
					tool.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
					// IsFirstInGroup puts a separator before every button added here.
					tool.InstanceProps.IsFirstInGroup = true;

					// A tooltip and a status text are exclusive: with a tooltip there is no status
					// text, and without one the caption is used as status text.
					if (toolTip.Length > 0)
					{
						tool.SharedProps.ToolTipText = toolTip;
					}
					else
					{
						tool.SharedProps.StatusText = toolCaption;
					}

                    // Without an image the display style is still applied; for the other tool
                    // types here it is applied only together with an image.
                    if (Image != null)
                    {
                        this.SetToolImage(tool, Image, DisplayStyle);
                    }
                    else
                    {   
						tool.SharedProps.DisplayStyle = DisplayStyle;
					}

					this._ultraToolbarsManager.Tools.Add(tool);  

					return tool;
				
				case ToolType.StateButton:
					StateButtonTool sbtn = new StateButtonTool(toolName);

					sbtn.SharedProps.Caption = toolCaption;            
					sbtn.InstanceProps.Visible = false; // define that this menu is invisible     

                    if (Image != null)
					{
                        this.SetToolImage(sbtn, Image, DisplayStyle);
					}
                    
                    this._ultraToolbarsManager.Tools.Add(sbtn);  

					return sbtn;

				case ToolType.Label:
					LabelTool ltbl = new LabelTool(toolName);

					ltbl.SharedProps.Caption = toolCaption;            
					ltbl.InstanceProps.Visible = false; // define that this menu is invisible     
 
					// For labels the tooltip argument becomes status text, not a tooltip.
					ltbl.SharedProps.StatusText = toolTip;

					this._ultraToolbarsManager.Tools.Add(ltbl);

					return ltbl;
				
				case ToolType.PopUpMenu:
					PopupMenuTool popUpMenu = new PopupMenuTool(toolName);

					popUpMenu.SharedProps.Caption = toolCaption;            
					popUpMenu.InstanceProps.Visible = false; // define that this menu is invisible     

					popUpMenu.SharedProps.Shortcut = Shortcut;

                    if (Image != null)
                    {
                        this.SetToolImage(popUpMenu, Image, DisplayStyle);
                    }

                    this._ultraToolbarsManager.Tools.Add(popUpMenu);  

					return popUpMenu;

				case ToolType.MDIWindowList:
					MdiWindowListTool mdiWindowList = new MdiWindowListTool(toolName);

					mdiWindowList.SharedProps.Caption = toolCaption;            
					mdiWindowList.InstanceProps.Visible = false; // define that this menu is invisible     

					mdiWindowList.SharedProps.Shortcut = Shortcut;
                    if (Image != null)
                    {
                        this.SetToolImage(mdiWindowList, Image, DisplayStyle);
                    }

                    this._ultraToolbarsManager.Tools.Add(mdiWindowList);

					return mdiWindowList;

				case ToolType.ComboBox:
					ComboBoxTool cbt = new ComboBoxTool(toolName);

					cbt.SharedProps.Caption = toolCaption;            
					cbt.InstanceProps.Visible = false; // define that this menu is invisible     

					cbt.SharedProps.Shortcut = Shortcut;

                    if (Image != null)
                    {
                        this.SetToolImage(cbt, Image, DisplayStyle);
                    }
                    
                    this._ultraToolbarsManager.Tools.Add(cbt);

					return cbt;
				
				case ToolType.Textfeld:
					TextBoxTool tbt = new TextBoxTool(toolName);

					tbt.SharedProps.Caption = toolCaption;            
					tbt.InstanceProps.Visible = false; // define that this menu is invisible     

					tbt.SharedProps.Shortcut = Shortcut;

                    if (Image != null)
                    {
                        this.SetToolImage(tbt, Image, DisplayStyle);
                    }

                    this._ultraToolbarsManager.Tools.Add(tbt);  
					
					return tbt;
				
				default:
					return null;
				}
		}

        /// <summary>
        /// Sets the image of the given tool
        /// </summary>
        /// <param name="Tool"></param>
        /// <param name="smallImage"></param>
        /// <param name="DisplayStyle"></param>
        private void SetToolImage(ToolBase Tool, Icon smallImage, ToolDisplayStyle DisplayStyle)
		{
            // Both the small and the large appearance use the same bitmap taken from the small
            // icon, so large toolbars show it scaled. Each call to ToBitmap makes a new bitmap.
            Tool.SharedProps.AppearancesSmall.Appearance.Image = smallImage.ToBitmap();
            Tool.SharedProps.AppearancesLarge.Appearance.Image = smallImage.ToBitmap();

			Tool.SharedProps.DisplayStyle = DisplayStyle;
		}
		#endregion
        
        #region Blink
        /// <summary>
		/// Helper class for blink
		/// </summary>
		private class BlinkInfo 
		{
			private Infragistics.Win.UltraWinToolbars.ToolBase _Tool;
            private Bitmap _IconOri;
			private int _CountTotal;
			private int _Count;

			#region "Constructor Destructure"
			/// <summary>
			/// Holds the state of one tool while it blinks.
			/// </summary>
			public BlinkInfo(ToolBase tool, int count) 
			{
				this._Tool = tool;
				this._IconOri = tool.SharedProps.AppearancesSmall.Appearance.Image as Bitmap;
				this._Count = 0;
				// Each blink is two ticks, on and off, so for example count 3 gives CountTotal 6.
				this._CountTotal = count + count; // Count doppelt faktor 2
			}

            #endregion

            #region Properticen
            public Infragistics.Win.UltraWinToolbars.ToolBase Tool 
			{
				get {return this._Tool;}
				private set {this._Tool = value;}
			}

			public Bitmap IconOri 
			{
				get {return this._IconOri;}
				private set {this._IconOri = value;}
			}

			public int CountTotal
			{
				get {return this._CountTotal;}
				private set {this._CountTotal = value;}
			}

			public int Count
			{
				get {return this._Count;}
				set {this._Count = value;}
			}
			#endregion
			
		}
		#endregion
    }
}
