/*
 * Runs a Windows Forms editor for a zone of sensor nodes. Mouse clicks, random generation or a
 * text import fill one shared Zone object with nodes, and the Tool menu turns that zone into
 * image, border, skeleton and node-role views. Each view handler first runs the same fixed chain
 * of Zone calls when the processed flag is false, then sets the flag, so later views reuse the
 * result until an edit clears it. Zones are saved and reopened with BinaryFormatter. The export
 * handlers write a header, a node list, four simulator ini files and batch commands into a folder
 * the user picks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WSN_O_Track
{
	/// <summary>
	/// Main window. It owns the current Zone and the default node parameters that every clicked,
	/// generated or imported node receives, and all menu handlers read and change that shared
	/// state.
	/// </summary>
	public class WSN_Zone_Processing : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;

		/// <summary>
		/// The zone being edited. New, Generate, Open and Import each replace it with a fresh
		/// object rather than clearing this one.
		/// </summary>
		private Zone Z= new Zone();
		/// <summary>
		/// Id given to the next clicked or generated node, then incremented. Open and Import reset
		/// it from Z.getStartNodeId() instead of counting.
		/// </summary>
		private int available_ID=1;

		/// <summary>
		/// Defaults copied into each new node. Node Config changes them and pushes them onto every
		/// existing node, and Import may overwrite the two radii from its file. The sensing radius
		/// also sets the lower bound for random coordinates in Generate.
		/// </summary>
		private int node_sensing_radius=30;
		private int node_communication_radius=60;
		private int node_energy=2000000;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// True once the processing chain has run for the current set of nodes. Adding or removing
		/// a node, New, Generate, Open and Import set it back to false, so the next view rebuilds
		/// everything.
		/// </summary>
		bool processed=false;

		/// <summary>
		/// Chooses how a left click redraws. When true, the canvas is cleared and all nodes are
		/// drawn; when false, only the new node is painted over whatever view is on screen. Toggle
		/// Edit Mode flips it, and Manual remove gap turns it off.
		/// </summary>
		bool edit_mode=true;

		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem29;

		/// <summary>
		/// Path used by Save. An empty string means the zone has no file yet, so Save first asks
		/// for a name.
		/// </summary>
		private string storageFile="";
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem menuItem32;
		private System.Windows.Forms.MenuItem menuItem34;
		private System.Windows.Forms.MenuItem menuItem33;
	public WSN_Zone_Processing()
		{			
			
			// The layout is built first; the Load handler then maximizes the window, so this
			// centring only shows briefly.
			InitializeComponent();
			this.CenterToScreen();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{				
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WSN_Zone_Processing));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem6,
																					  this.menuItem10,
																					  this.menuItem14});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem25,
																					   this.menuItem23,
																					   this.menuItem24,
																					   this.menuItem2,
																					   this.menuItem3,
																					   this.menuItem4,
																					   this.menuItem5});
			this.menuItem1.Text = "File";
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 0;
			this.menuItem25.Text = "New";
			this.menuItem25.Click += new System.EventHandler(this.menuItem25_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 1;
			this.menuItem23.Text = "&Import";
			this.menuItem23.Click += new System.EventHandler(this.menuItem23_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 2;
			this.menuItem24.Text = "Toggle Edit Mode";
			this.menuItem24.Click += new System.EventHandler(this.menuItem24_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "&Open";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "&Save";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "&Save as";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "&Exit";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem16,
																					   this.menuItem21,
																					   this.menuItem7,
																					   this.menuItem8,
																					   this.menuItem9,
																					   this.menuItem12,
																					   this.menuItem28,
																					   this.menuItem17,
																					   this.menuItem29,
																					   this.menuItem34,
																					   this.menuItem31,
																					   this.menuItem32,
																					   this.menuItem33});
			this.menuItem6.Text = "Tool";
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 0;
			this.menuItem16.Text = "Generate random nodes";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 1;
			this.menuItem21.Text = "Manual remove gap";
			this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "Show processed  image";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "Show border";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 4;
			this.menuItem9.Text = "Show skeleton clusters";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 5;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem18,
																					   this.menuItem19,
																					   this.menuItem27,
																					   this.menuItem22,
																					   this.menuItem26,
																					   this.menuItem20});
			this.menuItem12.Text = "Assign tasks for nodes";
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 0;
			this.menuItem18.Text = "Show border nodes";
			this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 1;
			this.menuItem19.Text = "Show skeleton nodes";
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 2;
			this.menuItem27.Text = "Show sub-border";
			this.menuItem27.Click += new System.EventHandler(this.menuItem27_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 3;
			this.menuItem22.Text = "Show paths";
			this.menuItem22.Click += new System.EventHandler(this.menuItem22_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 4;
			this.menuItem26.Text = "Show border , sub-border, and skeleton";
			this.menuItem26.Click += new System.EventHandler(this.menuItem26_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 5;
			this.menuItem20.Text = "Show all nodes";
			this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 6;
			this.menuItem28.Text = "Check main-route";
			this.menuItem28.Click += new System.EventHandler(this.menuItem28_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 7;
			this.menuItem17.Text = "Check sub-routes";
			this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 8;
			this.menuItem29.Text = "Export the result for thesis Shortest";
			this.menuItem29.Click += new System.EventHandler(this.menuItem29_Click);
			// 
			// menuItem34
			// 
			this.menuItem34.Index = 9;
			this.menuItem34.Text = "Export the result for thesis Skeleton";
			this.menuItem34.Click += new System.EventHandler(this.menuItem34_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 10;
			this.menuItem31.Text = "Export the result for LEACH method";
			this.menuItem31.Click += new System.EventHandler(this.menuItem31_Click);
			// 
			// menuItem32
			// 
			this.menuItem32.Index = 11;
			this.menuItem32.Text = "Export the result for Direct Communication method";
			this.menuItem32.Click += new System.EventHandler(this.menuItem32_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem11,
																					   this.menuItem13,
																					   this.menuItem30});
			this.menuItem10.Text = "Config";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.Text = "Node Config";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "Zone Config";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 2;
			this.menuItem30.Text = "Support Node-Node Communication";
			this.menuItem10.Popup += new System.EventHandler(this.menuItem30_Popup);
			this.menuItem30.Click += new System.EventHandler(this.menuItem30_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 3;
			this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem15});
			this.menuItem14.Text = "Help";
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 0;
			this.menuItem15.Text = "Read me";
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 244);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(292, 22);
			this.statusBar1.TabIndex = 0;
			// 
			// menuItem33
			// 
			this.menuItem33.Index = 12;
			this.menuItem33.Text = "Export the result for thesis Shortest with reorganization";
			this.menuItem33.Click += new System.EventHandler(this.menuItem33_Click);
			// 
			// WSN_Zone_Processing
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.statusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "WSN_Zone_Processing";
			this.Text = "WSN Zone_Processing";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WSN_Zone_Processing_MouseDown);
			this.Load += new System.EventHandler(this.WSN_Zone_Processing_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with this form as the main window. STAThread gives the thread
			// the single-threaded apartment that Windows Forms and its common file and folder
			// dialogs rely on.
			Application.Run(new WSN_Zone_Processing());
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void WSN_Zone_Processing_Load(object sender, System.EventArgs e)
		{
			// The window opens maximized, so the drawing area spans the screen rather than the
			// designer size of 292 by 266.
			this.WindowState =FormWindowState.Maximized;
		}

		/// <summary>
		/// A left click adds a node at the cursor. Any other button removes the first node whose
		/// sensing area contains the cursor, as judged by is_Sensing_Boundary. Either change marks
		/// the processed result as stale.
		/// </summary>
		private void WSN_Zone_Processing_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point MousePoint= new Point(e.X,e.Y);
			Graphics g= this.CreateGraphics();

			if (e.Button==MouseButtons.Left)
			{
				Node newNode= new Node();
				// The new node gets the next id, the click position and the current default radii
				// and energy; the last two arguments are passed as zero.
				newNode.setValue(available_ID,e.X,e.Y,node_sensing_radius,node_communication_radius,node_energy,0,0);
				available_ID++;
					Z.nodeArray.Add(newNode);
					processed=false;
					// In edit mode the whole canvas is cleared and every node redrawn. Outside
					// edit mode the new node is drawn over the current view, such as a processed
					// image, without erasing it.
					if(edit_mode)
					this.reDraw();
				else
					newNode.drawNode(g);	
				// The status text is cleared because the statistics shown there belong to the node
				// set before this click.
				this.statusBar1.Text="";
				}
			else
			{
				// Only one node is removed per click, even where several sensing areas overlap the
				// point, because the loop stops at the first hit.
				foreach(Node aNode in Z.nodeArray)
				{
					if (aNode.is_Sensing_Boundary(MousePoint))
					{
						// The break below ends the enumeration right after Remove, so the loop
						// never advances over the changed list.
						Z.nodeArray.Remove(aNode);
					
						processed=false;
						// Refresh repaints the form and wipes the old drawing before reDraw paints
						// the remaining nodes.
						this.Refresh();
						this.reDraw();
						this.statusBar1.Text="";
						break;
					}
				}
				
				
			}
			g.Dispose();
		}

		/// <summary>
		/// Clears the client area to white and draws every node of the zone, with no processed
		/// overlay. Most edits and file actions end with this call. Because it draws on a Graphics
		/// from CreateGraphics, the picture lasts only until the form is next repainted.
		/// </summary>
		private void reDraw()
		{	
			Graphics g= this.CreateGraphics();
			g.Clear(Color.White);
			foreach(Node aNode in Z.nodeArray)
			{
				aNode.drawNode(g);
			}
			g.Dispose();
		}

		
		/// <summary>
		/// Shows the node settings dialog filled with the current defaults. On OK, changed values
		/// become the new defaults and are copied onto every existing node. A zone that was already
		/// processed is run through the whole chain again, so the views match the new radii.
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();

			Node_Config n= new Node_Config();
			bool changeFlag=false;
			n.txt_Communication_Radius.Text=node_communication_radius.ToString();
			n.txt_Sensing_Radius.Text=node_sensing_radius.ToString();
			n.txt_Energy.Text=node_energy.ToString();
			if (n.ShowDialog()==DialogResult.OK)
			{
				// Both radii are parsed with ToInt16, so text that is not a number or lies outside
				// the Int16 range throws here. Energy is parsed as Int32.
				if (node_sensing_radius!=System.Convert.ToInt16(n.txt_Sensing_Radius.Text))
				{
					node_sensing_radius=System.Convert.ToInt16(n.txt_Sensing_Radius.Text);
					changeFlag=true;
				}
				if (node_communication_radius!=System.Convert.ToInt16(n.txt_Communication_Radius.Text))
				{
					node_communication_radius=System.Convert.ToInt16(n.txt_Communication_Radius.Text);
					changeFlag=true;
				}
				// Energy is copied into the default even when unchanged; only the comparison
				// decides whether existing nodes are updated.
				if (node_energy!=System.Convert.ToInt32(n.txt_Energy.Text))
					changeFlag=true;
                node_energy=System.Convert.ToInt32(n.txt_Energy.Text);
				
			}
			n.Dispose();
			if(changeFlag)
			{
				foreach(Node aNode in Z.nodeArray)
				{
					aNode.communication_radius=node_communication_radius;
					aNode.sensing_radius=node_sensing_radius;
					aNode.energy =node_energy ;
				

				}
				// processed stays true here. The chain is rerun on the updated nodes and the image
				// view is redrawn at once, instead of waiting for the next view request.
				if(processed)
				{
					Z.load_Image(g);
					Z.load_Border(g);
					Z.remove_gap(g);
					Z.clear_image();
					Z.load_Border(g);
					Z.load_Skeleton(g);
					Z.assign_task(g);
					Z.border_optimum(g);
					g.Clear(Color.White);
					foreach(ImagePoint aPoint in Z.image)
					{
						aPoint.drawImagePoint(g);
					}
				}
				else
					this.reDraw();
			}
			else
				this.reDraw();
			



		}

		/// <summary>
		/// Shows the processed image points and the zone statistics, running the processing chain
		/// first if the nodes have changed since the last run.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();

			if(!processed)
			{
				// The chain order matters. The border is computed, gaps are removed, the image is
				// cleared and the border is computed again, so load_Skeleton, assign_task and
				// border_optimum work on the state left after gap removal. The same sequence
				// appears in every view handler and in both config handlers.
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				// The flag is set only after the whole chain returns, so an exception midway
				// leaves it false and the next view starts over.
				processed=true;
			}
			g.Clear(Color.White);
			foreach(ImagePoint aPoint in Z.image)
			{
				aPoint.drawImagePoint(g);
			}
			this.statusBar1.Text=Z.statistic();

		}

		/// <summary>
		/// Works like the image view, but draws only the points held in Z.border.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();

			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(ImagePoint aPoint in Z.border)
			{
				aPoint.drawImagePoint(g);
			}
			this.statusBar1.Text=Z.statistic();

		}

		/// <summary>
		/// Draws the points held in Z.skeleton, processing the zone first if needed.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(ImagePoint aPoint in Z.skeleton)
			{
				aPoint.drawImagePoint(g);
			}
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Shows the zone settings dialog with the current noise filter and gap removal level. On
		/// OK both values are parsed as Int16 and written back to the zone. The zone is then
		/// reprocessed if it was already processed, or just redrawn otherwise.
		/// </summary>
		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();

			Zone_Config  z = new Zone_Config();
			z.txt_Noise.Text=Z.noise_filter.ToString();
			z.txt_Object_Size.Text=Z.gap_removal_level.ToString();
			
			bool changeFlag=false;
			
			if (z.ShowDialog()==DialogResult.OK)
			{
				
					Z.noise_filter=System.Convert.ToInt16(z.txt_Noise.Text);
					Z.gap_removal_level=System.Convert.ToInt16(z.txt_Object_Size.Text);
					// Any OK counts as a change, even with unchanged values, so a processed zone
					// is always rebuilt after OK.
					changeFlag=true;
				}
			
				
			z.Dispose();
			// After Cancel, changeFlag is false and this handler draws nothing more.
			if(changeFlag)
				if(processed)
				{
					Z.load_Image(g);
					Z.load_Border(g);
					Z.remove_gap(g);
					Z.clear_image();
					Z.load_Border(g);
					Z.load_Skeleton(g);
					Z.assign_task(g);
					Z.border_optimum(g);
					g.Clear(Color.White);
					foreach(ImagePoint aPoint in Z.image)
					{
						aPoint.drawImagePoint(g);
					}
				}
				else
					this.reDraw();
				}

		/// <summary>
		/// Draws only the nodes that the processing chain collected in Z.border_Nodes.
		/// </summary>
		private void menuItem18_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(Node n in Z.border_Nodes)
			{
				n.drawNode(g);
			}
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Processes the zone if needed, then shows every node through reDraw. Only the statistics
		/// text comes from the processed result; the processed node lists themselves are not drawn
		/// here.
		/// </summary>
		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			this.reDraw();
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Draws the skeleton nodes, then the path that Z.drawPath draws over that same list.
		/// </summary>
		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(Node n in Z.skeleton_Nodes)
			{
				n.drawNode(g);
			}
			Z.drawPath(g,Z.skeleton_Nodes);
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Replaces the current zone with a new one filled with random nodes, using the count and
		/// the upper coordinate bounds from the dialog. Cancel keeps the current zone and only
		/// redraws it.
		/// </summary>
		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			Generate_Node_Config n= new Generate_Node_Config();
			int random_x=0,random_y=0;
			Random ran= new Random();
			
			if (n.ShowDialog()==DialogResult.OK)
			{
				
					this.storageFile="";
					this.Z= new Zone();
					this.available_ID=1;
					this.processed=false;
					Z.base_node_flag=false;
					edit_mode=true;
					// The count text is converted again on every pass of the loop. A count of zero
					// or less adds no nodes.
					for( int counter=0;counter<System.Convert.ToInt32(n.txt_Num_Nodes.Text);counter++)
					{
						Node newNode= new Node();
						// Random.Next excludes its upper bound, so with sensing radius 30 and Max
						// X 500 the x values fall in 31 to 499. Max X must be at least the radius
						// plus one, because Random.Next throws when its lower bound exceeds the
						// upper.
						random_x=ran.Next(node_sensing_radius+1,System.Convert.ToInt16(n.txt_Max_X.Text));
						random_y=ran.Next(node_sensing_radius+1,System.Convert.ToInt16(n.txt_Max_Y.Text));
						newNode.setValue(available_ID,random_x,random_y,node_sensing_radius,node_communication_radius,node_energy,0,0);
						available_ID++;
						Z.nodeArray.Add(newNode);
					}
					processed=false;
			}
			n.Dispose();
			this.reDraw();	
			this.statusBar1.Text="";

		}

		/// <summary>
		/// Only flips edit_mode; nothing is redrawn until the next action.
		/// </summary>
		private void menuItem24_Click(object sender, System.EventArgs e)
		{
			if (edit_mode)
				edit_mode=false;
			else
				edit_mode=true;
		}

		/// <summary>
		/// Starts an empty zone: it drops the file name, restarts ids at 1, clears the processed
		/// flag and wipes the screen. Settings stored in the zone, such as support_N_N, come from
		/// the new Zone object.
		/// </summary>
		private void menuItem25_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			
			this.storageFile="";
			this.Z= new Zone();
			this.available_ID=1;
			this.processed=false;
			edit_mode=true;
			g.Clear(Color.White);
			this.statusBar1.Text="";
		}

		/// <summary>
		/// Draws every node in Z.area_Nodes and then the paths among them.
		/// </summary>
		private void menuItem26_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(Node n in Z.area_Nodes)
			{
				n.drawNode(g);
			}
			Z.drawPath(g,Z.area_Nodes);
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Builds only the image with load_Image, without the rest of the chain. It also switches
		/// edit mode off, so later left clicks paint new nodes on top of this image instead of
		/// clearing it. processed stays false, so any full view still runs the whole chain.
		/// </summary>
		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			this.edit_mode=false;
			if(!processed)
			{
				Z.load_Image(g);
				
				
			}
			g.Clear(Color.White);
			foreach(ImagePoint aPoint in Z.image)
			{
				aPoint.drawImagePoint(g);
			}
		}

		/// <summary>
		/// Opens a zone file written by Save and replaces the current zone with it.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.openFileDialog1.Title="Select the zone file";
			this.openFileDialog1.Filter = 
				"Zone files (*.zn)|*.zn|" +
				"All files (*.*)|*.*" ;
			if (this.openFileDialog1.ShowDialog()!=DialogResult.OK)
				return;
			string storageFile_new=this.openFileDialog1.FileName;
			if (storageFile_new!="")
			{
					// Choosing the file already in storageFile reads nothing, so the zone in
					// memory, with any unsaved edits, is just redrawn.
					if(storageFile_new!=storageFile)
					{
						this.storageFile=storageFile_new;
						Z= new Zone();
						this.processed=false;
						this.edit_mode=true;
						Stream openFileStream =  File.Open(storageFile,FileMode.Open);
						BinaryFormatter deserializer = new BinaryFormatter();
						// Zone_Binder is handed to the formatter, which asks it to map the type
						// names stored in the stream to the types used during deserialization.
						deserializer.Binder = new Zone_Binder();
						try 
						{
							// If this fails, the full exception text is shown and Z stays the
							// empty Zone created above, so the screen ends up blank.
							Z =(Zone)deserializer.Deserialize(openFileStream);
									
						}
						catch (Exception err) 
						{
							MessageBox.Show(err.ToString(),"Error Report - Open");
							openFileStream.Close();
								
						}
						openFileStream.Close();
					}
					this.reDraw();
					// Ids for new clicks continue from the value the loaded zone reports, not from
					// 1.
					available_ID=Z.getStartNodeId();
					this.statusBar1.Text="";
				}
			



		}

		/// <summary>
		/// Serializes the zone with BinaryFormatter to storageFile, asking for a name first when
		/// there is none yet.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			if(storageFile=="")
			{
				this.saveFileDialog1.Title="Save to file";
				this.saveFileDialog1.Filter = 
					"Zone files (*.zn)|*.zn|" +
					"All files (*.*)|*.*" ;
				if (this.saveFileDialog1.ShowDialog()!=DialogResult.OK)
					return;
				this.storageFile=this.saveFileDialog1.FileName;
				// The .zn extension is added only when the whole path contains no dot.
				// C:\data\zone1 becomes C:\data\zone1.zn, but a dot in any folder name stops the
				// extension from being added.
				string [] name_parts= storageFile.Split('.');
				if (storageFile!="" && name_parts.Length==1)
					storageFile+=".zn";
				
			}
			
			if (storageFile!="")
			{
				// FileMode.Create truncates an existing file, so its old contents are gone before
				// serialization starts.
				Stream saveFileStream = new FileStream(storageFile,FileMode.Create);
				BinaryFormatter serializer = new BinaryFormatter();
				try 
				{
					// Only a SerializationException is reported in a message box; any other
					// exception from Serialize leaves this handler.
					serializer.Serialize(saveFileStream,Z);
						
				}
				catch (SerializationException err) 
				{
					MessageBox.Show(err.ToString(),"Error Report - Save");
					saveFileStream.Close();
						
				}
				saveFileStream.Close();
				this.reDraw();
			}
		}

		/// <summary>
		/// Asks for a new file name, applies the same extension rule as Save, writes the zone there
		/// and makes that name the current storageFile.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			string temp="";

			this.saveFileDialog1.Title="Save to file";
			this.saveFileDialog1.Filter = 
				"Zone files (*.zn)|*.zn|" +
				"All files (*.*)|*.*" ;
			if (this.saveFileDialog1.ShowDialog()!=DialogResult.OK)
				return;
			temp=this.saveFileDialog1.FileName;
			string [] name_parts= temp.Split('.');
			if (temp!="" && name_parts.Length==1)
				temp+=".zn";
			
			// Choosing the name already in storageFile writes nothing; only a different name leads
			// to serialization.
			if (temp!="" && storageFile!=temp)
				
			{
				storageFile=temp;
				Stream saveFileStream = new FileStream(storageFile,FileMode.Create);
				BinaryFormatter serializer = new BinaryFormatter();
				try 
				{
					serializer.Serialize(saveFileStream,Z);
						
				}
				catch (SerializationException err) 
				{
					MessageBox.Show(err.ToString(),"Error Report - Save as");
					saveFileStream.Close();
						
				}
				saveFileStream.Close();
				this.reDraw();
			}
		}

		/// <summary>
		/// Imports a node layout from two text files: the chosen position file and an energy file
		/// whose name is derived from it. The current zone is replaced before reading starts, so a
		/// format error leaves only the nodes read up to that line.
		/// </summary>
		private void menuItem23_Click(object sender, System.EventArgs e)
		{
			string temp="";
			this.openFileDialog1.Title="Select the position file generated by OMNeT++";
			this.openFileDialog1.Filter = 
				"Position files (*.txt)|*.txt|" +
				"All files (*.*)|*.*" ;
			if (this.openFileDialog1.ShowDialog()!=DialogResult.OK)
				return;
			// Forward slashes become backslashes so that the later LastIndexOf on a backslash
			// finds the folder part.
			temp=this.openFileDialog1.FileName.Replace('/','\\');
			if (temp!="")
			{
				Graphics g= this.CreateGraphics();

					this.storageFile="";
					this.Z= new Zone();
					this.processed=false;
					edit_mode=true;
					g.Clear(Color.White);
					System.IO.StreamReader file = System.IO.File.OpenText(temp);
					string s;
					Node aNode;
					// There are three kinds of line. A line with a comma is id,x,y; a line
					// containing "Sensing: " sets the sensing radius; any other line sets the
					// communication radius from the text after its first space.
					while((s = file.ReadLine())!=null)
					{
						if (s.IndexOf(",")>=0)
						{
							aNode= new Node();
							try
							{
								// For "7,120,45" the commas sit at 1 and 5, giving id 7, x from
								// Substring(2,3) = 120 and y from Substring(6,2) = 45. Each node
								// takes the radii current when its line is read, so a radius line
								// only affects nodes listed after it.
								aNode.setValue(System.Convert.ToInt16(s.Substring(0,s.IndexOf(","))),
									System.Convert.ToInt16(s.Substring(s.IndexOf(",")+1,
									s.IndexOf(",",s.IndexOf(",")+1)-1-s.IndexOf(","))),
									System.Convert.ToInt16(s.Substring(s.IndexOf(",",s.IndexOf(",")+1)+1,
									s.Length-s.IndexOf(",",s.IndexOf(",")+1)-1)),node_sensing_radius,node_communication_radius,node_energy,0,0);
							}
							catch
							{
								MessageBox.Show("File format errors at line: "+s);
								file.Close();
								return;
							}
							Z.nodeArray.Add(aNode);
						}
						else if(s.IndexOf("Sensing: ")>=0)
						{
							try
							{
								// For "Sensing: 30" the first space is at 8, so Substring(9,2)
								// gives 30, which is parsed in base 10.
								this.node_sensing_radius=System.Convert.ToInt16(s.Substring(s.IndexOf(" ")+1,s.Length-s.IndexOf(" ")-1),10);

							}
							catch
							{
								MessageBox.Show("File format errors at line: "+s);
								file.Close();
								return;
							}

						}
						else
						{
							try
							{
								// A line with no space gives IndexOf -1, so the whole line is
								// parsed as the radius.
								this.node_communication_radius=System.Convert.ToInt16(s.Substring(s.IndexOf(" ")+1,s.Length-s.IndexOf(" ")-1),10);

							}
							catch
							{
								MessageBox.Show("File format errors at line: "+s);
								file.Close();
								return;
							}
						}
		
					}
					file.Close();
					int node_id=0;
					int node_remaining_energy=0;
					int node_base_flag=0;
					// The energy file sits in the same folder, named "e" plus whatever follows the
					// last "n" in the full path; C:\sim\n50.txt gives C:\sim\e50.txt. OpenText
					// throws if that file does not exist, and by then the nodes have already been
					// added.
					temp=temp.Substring(0,temp.LastIndexOf("\\"))+"\\e"+temp.Substring(temp.LastIndexOf("n")+1,
						temp.Length-temp.LastIndexOf("n")-1);
					file = System.IO.File.OpenText(temp);
					while((s = file.ReadLine())!=null)
					{
						// Each line with a space reads "id energy flag". For "7 1500000 1" the id
						// is 7, the text between the first and last space is the energy, and the
						// text after the last space is the flag.
						if (s.IndexOf(" ")>=0)
						{
							
							node_id=System.Convert.ToInt16(s.Substring(0,s.IndexOf(" ")));
							node_remaining_energy=System.Convert.ToInt32(s.Substring(
								s.IndexOf(" ")+1,s.LastIndexOf(" ")-s.IndexOf(" ")-1));
							node_base_flag=System.Convert.ToInt16(s.Substring(  s.LastIndexOf(" ")+1,
										s.Length-s.LastIndexOf(" ")-1));
							foreach(Node bNode in this.Z.nodeArray)
							{
								
								// The first node with a matching id takes the energy; ids that are
								// not in the position file are skipped.
								if (bNode.id==node_id)
								{
									bNode.energy=node_remaining_energy;
									// Flag 1 marks a base node. When several lines carry 1, each
									// of those nodes keeps base_node true, but only the last one
									// read becomes Z.base_node.
									if (node_base_flag==1)
									{
										Z.base_node_flag=true;
										Z.base_node=bNode;
										bNode.base_node=true;

									}
									else
									{
										bNode.base_node=false;
									}
									break;
								}
							
					
							}
						}
					}
					file.Close();
					this.reDraw();
					available_ID=Z.getStartNodeId();
					this.statusBar1.Text="";
				}
		

		}

		/// <summary>
		/// Keeps only the area nodes whose occupation equals 4 and draws just those; nodes with
		/// other occupation values are skipped.
		/// </summary>
		private void menuItem27_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(Node n in Z.area_Nodes)
			{
				if(n.occupation == 4)
				{
					n.drawNode(g);

				}
			
			}
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// Runs Z.check_sub_routes on a processed zone. Unlike the views, it does not process on
		/// demand; it shows a message instead.
		/// </summary>
		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(processed)
			{
				Z.check_sub_routes(g);
							
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
		}

		/// <summary>
		/// Draws area nodes with drawPoint instead of drawNode and then the paths, so the routes
		/// appear over plain node positions.
		/// </summary>
		private void menuItem22_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(!processed)
			{
				Z.load_Image(g);
				Z.load_Border(g);
				Z.remove_gap(g);
				Z.clear_image();
				Z.load_Border(g);
				Z.load_Skeleton(g);
				Z.assign_task(g);
				Z.border_optimum(g);
				processed=true;
			}
			g.Clear(Color.White);
			foreach(Node n in Z.area_Nodes)
			{
				n.drawPoint(g);

			}
			Z.drawPath(g,Z.area_Nodes);
			this.statusBar1.Text=Z.statistic();
		}

		/// <summary>
		/// The main-route check needs both a processed zone and node-to-node support switched on;
		/// if either is missing, the message is shown.
		/// </summary>
		private void menuItem28_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(processed && Z.support_N_N)
			{	
				Z.check_main_route(g);
			}
			else
			{
				MessageBox.Show("The zone was NOT processed OR The routing does NOT support Node-Node communication!!!");

			}
		}

		/// <summary>
		/// Exports the processed zone for the simulator. The route checks run first, then the user
		/// picks a folder that receives globaldef.h, the network file, four ini files and appended
		/// batch lines.
		/// </summary>
		private void menuItem29_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(this.processed)
			{
				if (Z.support_N_N)
				{
					// These checks run before the folder dialog, so they take effect even when the
					// dialog is cancelled.
					Z.check_main_route(g);

				}
				Z.check_sub_routes(g);
				
				string directoryPath="";
				folderBrowserDialog1.Description="Select Simulation Folder";
				if (folderBrowserDialog1.ShowDialog()!=DialogResult.OK)
					return;
				// Every later split point in this path is found with LastIndexOf on a backslash,
				// hence the slash replacement.
				directoryPath=folderBrowserDialog1.SelectedPath.Replace('/','\\');
				if(directoryPath!="")
				{
					// globaldef.h is overwritten on each export. Its SRADIUS, CRADIUS, SPACEX and
					// SPACEY values come from the current defaults and from Z.xmax and Z.ymax.
					StreamWriter sw = File.CreateText(directoryPath+"\\globaldef.h");
					
					sw.Write("#ifndef __GLOBAL_H\n#define __GLOBAL_H\n\n");
					sw.WriteLine("#define NNODES (int)(parentModule()->par(\"NNODES\"))");
					sw.WriteLine("#define MAXCONN (int)(parentModule()->par(\"MAXCONN\"))");
					sw.WriteLine("#define SRADIUS "+this.node_sensing_radius);
					sw.WriteLine("#define CRADIUS "+this.node_communication_radius);
					sw.WriteLine("// constants used for position and mobility");
					sw.WriteLine("#define SPACEX "+this.Z.xmax);
					sw.WriteLine("#define SPACEY "+this.Z.ymax);
					sw.WriteLine("// margins around the display area");
					sw.Write("// message types\nenum {\nM_LOWHIGH,     // message from lower layer to higher layer\nM_NODE,        // message from another node\nM_UPDSSTRENGTH, // message to change the sensing radius\nM_SELF,\t\t\t// test message for the application\nM_ACTIVATE,        // message from another node\nM_HIGHLOW,     // message from higher layer to lower layer\n};\n");
					sw.Write("// other includes...\n#include \"macros.h\"\n#endif\n");
					sw.Close();

					// The node file is named after nodeArray.Count, for example n50_network.txt,
					// but lists only area nodes with nonzero occupation. Each line holds id, x, y,
					// a role number, f_id and energy, and the base node gets 5 as its role.
					sw = File.CreateText(directoryPath+"\\\\n"+ this.Z.nodeArray.Count +"_network.txt");
					foreach(Node aNode in Z.area_Nodes)
					{
						if (aNode.occupation!=0)
						{
							if(aNode.base_node)
							{
								sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 5 "+aNode.f_id+" "+aNode.energy);
							}
							else
							{
								sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" "+aNode.occupation+" "+aNode.f_id+" "+aNode.energy);

							}
						
						}
					}
					sw.Close();
					// File.AppendText adds to any existing batch file named after the chosen
					// folder, so repeated exports pile up command lines.
					StreamWriter execFile = File.AppendText(directoryPath+"\\\\"+directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".bat");
					// upper is two folder levels above the chosen folder: D:\Sims\Runs\WSN gives
					// D:\Sims, and the Paths and Results folders are placed under it.
					string upper = directoryPath.Substring(0,directoryPath.LastIndexOf("\\"));
					upper = upper.Substring(0,upper.LastIndexOf("\\"));
					
					// counter runs from 1 to 4, giving four ini files, p1 to p4, that differ only
					// in the path file and result folder they name.
					for(int counter =1;counter<5;counter++)
					{
						sw = File.CreateText(directoryPath+"\\n"+this.Z.nodeArray.Count+"_p"+counter+"_init.ini");
					
						sw.Write("[General]\nnetwork = WSN\n\nini-warnings = no\nwarnings = yes\nsnapshot-file = test.sna\noutput-vector-file = test.vec\nsim-time-limit = 90000s\ncpu-time-limit= 90000s\ntotal-stack-kb = 20480\n\n");
						sw.Write("[Cmdenv]\nmodule-messages = yes\nverbose-simulation = no\ndisplay-update = 0.5s\n\n");
						sw.Write("[Tkenv]\ndefault-run=1\nuse-mainwindow = yes\nprint-banners = no\nslowexec-delay = 0ms\nupdate-freq-fast = 10\nupdate-freq-express = 100\nbreakpoints-enabled = yes\nanimation-delay=0s\nanimation-speed=3\n\n");
						sw.Write("[DisplayStrings]\n\n");				
						sw.Write("[Parameters]\n\n");
						// NNODES counts area nodes and MAXCONN is one more, while the file names
						// use the total node count.
						sw.WriteLine("WSN.NNODES = "+this.Z.area_Nodes.Count);	
						sw.WriteLine("WSN.MAXCONN = "+(this.Z.area_Nodes.Count+1));	
						sw.WriteLine("WSN.NODE_SENSING_RADIUS = "+this.node_sensing_radius);
						sw.WriteLine("WSN.NODE_COMMUNICATION_RADIUS = "+this.node_communication_radius);
						sw.WriteLine("WSN.NODE_ENERGY = "+this.node_energy);
						sw.WriteLine("WSN.ZONE_X = "+this.Z.xmax);			
						sw.WriteLine("WSN.ZONE_Y = "+this.Z.ymax);	
			
						sw.WriteLine("");	
						sw.WriteLine("WSN.FILE_NETWORK_POS = \""+directoryPath+"\\n"+this.Z.nodeArray.Count +"_network.txt\"");
						sw.WriteLine("WSN.FILE_MOV = \""+upper+"\\Paths\\path_"+counter+".txt\"");
						sw.WriteLine("WSN.FILE_ENERGY= \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_energy.txt\"");
						sw.WriteLine("WSN.FILE_TRACE = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_trace.txt\"");	
						sw.WriteLine("WSN.FILE_LIVING_TIME = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_living_time.txt\"");

	
						// Each run file gets the same fixed random seed in its [Run 1] section.
						sw.Write("\n[Run 1]\n\nrandom = 324342\n");
						sw.Close();

						// Each run's result folder is created if absent, because the ini file
						// sends the energy, trace and living-time outputs there.
						DirectoryInfo  result_DIR= new DirectoryInfo(upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter);

						if (!result_DIR.Exists)
						{
							result_DIR.Create();
						}

						// Each batch line runs the folder name plus .exe with -f and that run's
						// ini file, for example WSN.exe -f n50_p1_init.ini.
						execFile.WriteLine(directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".exe -f n"+this.Z.nodeArray.Count +"_p"+counter+"_init.ini");

					}
					

	
					
	
					execFile.Close();
				}
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
			

		}

		/// <summary>
		/// Toggles node-to-node support on the zone and mirrors the new value in the menu check
		/// mark.
		/// </summary>
		private void menuItem30_Click(object sender, System.EventArgs e)
		{
			if (Z.support_N_N)
			{
				Z.support_N_N =false;
				menuItem30.Checked=false;
			}
			else
			{
				Z.support_N_N =true;
				menuItem30.Checked=true;
			}
		}

		/// <summary>
		/// Exports for the network WSN_LEACH. Unlike the shortest and skeleton exports, it runs no
		/// route checks and writes every node in nodeArray.
		/// </summary>
		private void menuItem31_Click(object sender, System.EventArgs e)
		{
			if(this.processed)
			{
				string directoryPath="";
				folderBrowserDialog1.Description="Select Simulation Folder";
				if (folderBrowserDialog1.ShowDialog()!=DialogResult.OK)
					return;
				directoryPath=folderBrowserDialog1.SelectedPath.Replace('/','\\');
				if(directoryPath!="")
				{
					StreamWriter sw = File.CreateText(directoryPath+"\\globaldef.h");
					
					sw.Write("#ifndef __GLOBAL_H\n#define __GLOBAL_H\n\n");
					sw.WriteLine("#define NNODES (int)(parentModule()->par(\"NNODES\"))");
					sw.WriteLine("#define MAXCONN (int)(parentModule()->par(\"MAXCONN\"))");
					sw.WriteLine("#define SRADIUS "+this.node_sensing_radius);
					sw.WriteLine("#define CRADIUS "+this.node_communication_radius);
					sw.WriteLine("// constants used for position and mobility");
					sw.WriteLine("#define SPACEX "+this.Z.xmax);
					sw.WriteLine("#define SPACEY "+this.Z.ymax);
					sw.Write("// message types\nenum {\nM_LOWHIGH,     // message from lower layer to higher layer\nM_NODE,        // message from another node\nM_UPDSSTRENGTH, // message to change the sensing radius\nM_SELF,\t\t\t// test message for the application\nM_ACTIVATE,        // message from another node\nM_HIGHLOW,     // message from higher layer to lower layer\n};\n");
					sw.Write("// other includes...\n#include \"macros.h\"\n#endif\n");
					sw.Close();

					sw = File.CreateText(directoryPath+"\\\\n"+ this.Z.nodeArray.Count +"_network.txt");
					// Each line holds id, x, y and then 5 for the base node or 2 for any other
					// node, with no f_id or energy columns.
					foreach(Node aNode in Z.nodeArray)
					{
						if(aNode.base_node)
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 5");
						}
						else
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 2");

						}
						
					}
					sw.Close();
					StreamWriter execFile = File.AppendText(directoryPath+"\\\\"+directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".bat");

					for(int counter =1;counter<5;counter++)
					{
						sw = File.CreateText(directoryPath+"\\n"+this.Z.nodeArray.Count+"_p"+counter+"_init.ini");
					
						sw.Write("[General]\nnetwork = WSN_LEACH\n\nini-warnings = no\nwarnings = yes\nsnapshot-file = test.sna\noutput-vector-file = test.vec\nsim-time-limit = 90000s\ncpu-time-limit= 90000s\ntotal-stack-kb = 20480\n\n");
						sw.Write("[Cmdenv]\nmodule-messages = yes\nverbose-simulation = no\ndisplay-update = 0.5s\n\n");
						sw.Write("[Tkenv]\ndefault-run=1\nuse-mainwindow = yes\nprint-banners = no\nslowexec-delay = 0ms\nupdate-freq-fast = 10\nupdate-freq-express = 100\nbreakpoints-enabled = yes\nanimation-delay=0s\nanimation-speed=3\n\n");
						sw.Write("[DisplayStrings]\n\n");				
						sw.Write("[Parameters]\n\n");
						// NNODES is the total node count here, and MAXCONN adds two.
						sw.WriteLine("WSN_LEACH.NNODES = "+this.Z.nodeArray.Count);	
						sw.WriteLine("WSN_LEACH.MAXCONN = "+(this.Z.nodeArray.Count+2));	
						sw.WriteLine("WSN_LEACH.NODE_SENSING_RADIUS = "+this.node_sensing_radius);
						sw.WriteLine("WSN_LEACH.NODE_COMMUNICATION_RADIUS = "+this.node_communication_radius);
						sw.WriteLine("WSN_LEACH.NODE_ENERGY = "+this.node_energy);
						sw.WriteLine("WSN_LEACH.ZONE_X = "+this.Z.xmax);			
						sw.WriteLine("WSN_LEACH.ZONE_Y = "+this.Z.ymax);	
			
						sw.WriteLine("");	
						sw.WriteLine("WSN_LEACH.FILE_NETWORK_POS = \""+directoryPath+"\\n"+this.Z.nodeArray.Count +"_network.txt\"");
						// Paths and Results are taken one folder above the chosen folder, not two
						// as in the shortest and skeleton exports.
						sw.WriteLine("WSN_LEACH.FILE_MOV = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Paths\\path_"+counter+".txt\"");
						sw.WriteLine("WSN_LEACH.FILE_ENERGY= \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\LEACH_energy.txt\"");
						sw.WriteLine("WSN_LEACH.FILE_TRACE = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\LEACH_trace.txt\"");	
						sw.WriteLine("WSN_LEACH.FILE_LIVING_TIME = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\LEACH_living_time.txt\"");

	
						sw.Write("\n[Run 1]\n\nrandom = 324342\n");
						sw.Close();

						DirectoryInfo result_DIR= new DirectoryInfo(directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter);

						if (!result_DIR.Exists)
						{
							result_DIR.Create();
						}
						execFile.WriteLine(directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".exe -f n"+this.Z.nodeArray.Count +"_p"+counter+"_init.ini");

					}

	
					
	
					execFile.Close();
				
				}
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
		}

		/// <summary>
		/// Has the same layout as the LEACH export, but for the network WSN_DICOMM, with DC_ result
		/// file names.
		/// </summary>
		private void menuItem32_Click(object sender, System.EventArgs e)
		{
			if(this.processed)
			{
				string directoryPath="";
				folderBrowserDialog1.Description="Select Simulation Folder";
				if (folderBrowserDialog1.ShowDialog()!=DialogResult.OK)
					return;
				directoryPath=folderBrowserDialog1.SelectedPath.Replace('/','\\');
				if(directoryPath!="")
				{
					StreamWriter sw = File.CreateText(directoryPath+"\\globaldef.h");
					
					sw.Write("#ifndef __GLOBAL_H\n#define __GLOBAL_H\n\n");
					sw.WriteLine("#define NNODES (int)(parentModule()->par(\"NNODES\"))");
					sw.WriteLine("#define MAXCONN (int)(parentModule()->par(\"MAXCONN\"))");
					sw.WriteLine("#define SRADIUS "+this.node_sensing_radius);
					sw.WriteLine("#define CRADIUS "+this.node_communication_radius);
					sw.WriteLine("// constants used for position and mobility");
					sw.WriteLine("#define SPACEX "+this.Z.xmax);
					sw.WriteLine("#define SPACEY "+this.Z.ymax);
					sw.Write("// message types\nenum {\nM_LOWHIGH,     // message from lower layer to higher layer\nM_NODE,        // message from another node\nM_UPDSSTRENGTH, // message to change the sensing radius\nM_SELF,\t\t\t// test message for the application\nM_ACTIVATE,        // message from another node\nM_HIGHLOW,     // message from higher layer to lower layer\n};\n");
					sw.Write("// other includes...\n#include \"macros.h\"\n#endif\n");
					sw.Close();

					sw = File.CreateText(directoryPath+"\\\\n"+ this.Z.nodeArray.Count +"_network.txt");
					foreach(Node aNode in Z.nodeArray)
					{
						if(aNode.base_node)
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 5");
						}
						else
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 2");

						}
						
					}
					sw.Close();
					StreamWriter execFile = File.AppendText(directoryPath+"\\\\"+directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".bat");

					for(int counter =1;counter<5;counter++)
					{
						sw = File.CreateText(directoryPath+"\\n"+this.Z.nodeArray.Count+"_p"+counter+"_init.ini");
					
						sw.Write("[General]\nnetwork = WSN_DICOMM\n\nini-warnings = no\nwarnings = yes\nsnapshot-file = test.sna\noutput-vector-file = test.vec\nsim-time-limit = 90000s\ncpu-time-limit= 90000s\ntotal-stack-kb = 20480\n\n");
						sw.Write("[Cmdenv]\nmodule-messages = yes\nverbose-simulation = no\ndisplay-update = 0.5s\n\n");
						sw.Write("[Tkenv]\ndefault-run=1\nuse-mainwindow = yes\nprint-banners = no\nslowexec-delay = 0ms\nupdate-freq-fast = 10\nupdate-freq-express = 100\nbreakpoints-enabled = yes\nanimation-delay=0s\nanimation-speed=3\n\n");
						sw.Write("[DisplayStrings]\n\n");				
						sw.Write("[Parameters]\n\n");
						sw.WriteLine("WSN_DICOMM.NNODES = "+this.Z.nodeArray.Count);	
						sw.WriteLine("WSN_DICOMM.MAXCONN = "+(this.Z.nodeArray.Count+2));	
						sw.WriteLine("WSN_DICOMM.NODE_SENSING_RADIUS = "+this.node_sensing_radius);
						sw.WriteLine("WSN_DICOMM.NODE_COMMUNICATION_RADIUS = "+this.node_communication_radius);
						sw.WriteLine("WSN_DICOMM.NODE_ENERGY = "+this.node_energy);
						sw.WriteLine("WSN_DICOMM.ZONE_X = "+this.Z.xmax);			
						sw.WriteLine("WSN_DICOMM.ZONE_Y = "+this.Z.ymax);	
			
						sw.WriteLine("");	
						sw.WriteLine("WSN_DICOMM.FILE_NETWORK_POS = \""+directoryPath+"\\n"+this.Z.nodeArray.Count +"_network.txt\"");
						sw.WriteLine("WSN_DICOMM.FILE_MOV = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Paths\\path_"+counter+".txt\"");
						sw.WriteLine("WSN_DICOMM.FILE_ENERGY= \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\DC_energy.txt\"");
						sw.WriteLine("WSN_DICOMM.FILE_TRACE = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\DC_trace.txt\"");	
						sw.WriteLine("WSN_DICOMM.FILE_LIVING_TIME = \""+directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\DC_living_time.txt\"");

	
						sw.Write("\n[Run 1]\n\nrandom = 324342\n");
						sw.Close();

						DirectoryInfo  result_DIR= new DirectoryInfo(directoryPath.Substring(0,directoryPath.LastIndexOf("\\"))+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter);

						if (!result_DIR.Exists)
						{
							result_DIR.Create();
						}
						execFile.WriteLine(directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".exe -f n"+this.Z.nodeArray.Count +"_p"+counter+"_init.ini");

					}
					

	
					
	
					execFile.Close();
				
				}
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
		}

		/// <summary>
		/// Hooked to the Config menu's Popup event, so the check mark is reset from Z.support_N_N
		/// each time that menu opens. This keeps it in step after New, Open, Import or Generate
		/// replace Z.
		/// </summary>
		private void menuItem30_Popup(object sender, System.EventArgs e)
		{
			if (!Z.support_N_N)
			{
				menuItem30.Checked =false;
			}
			else
			{
				menuItem30.Checked =true;
			}
		}

		/// <summary>
		/// Works like the shortest export, but the node file includes every area node, those with
		/// occupation 0 as well, and results go to OCO_Skeleton files.
		/// </summary>
		private void menuItem34_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(this.processed)
			{
				if(Z.support_N_N)
				{
					Z.check_main_route(g);
				}
				Z.check_sub_routes(g);

				string directoryPath="";
				folderBrowserDialog1.Description="Select Simulation Folder";
				if (folderBrowserDialog1.ShowDialog()!=DialogResult.OK)
					return;
				directoryPath=folderBrowserDialog1.SelectedPath.Replace('/','\\');
				if(directoryPath!="")
				{
					StreamWriter sw = File.CreateText(directoryPath+"\\globaldef.h");
					
					sw.Write("#ifndef __GLOBAL_H\n#define __GLOBAL_H\n\n");
					sw.WriteLine("#define NNODES (int)(parentModule()->par(\"NNODES\"))");
					sw.WriteLine("#define MAXCONN (int)(parentModule()->par(\"MAXCONN\"))");
					sw.WriteLine("#define SRADIUS "+this.node_sensing_radius);
					sw.WriteLine("#define CRADIUS "+this.node_communication_radius);
					sw.WriteLine("// constants used for position and mobility");
					sw.WriteLine("#define SPACEX "+this.Z.xmax);
					sw.WriteLine("#define SPACEY "+this.Z.ymax);
					sw.WriteLine("// margins around the display area");
					sw.Write("// message types\nenum {\nM_LOWHIGH,     // message from lower layer to higher layer\nM_NODE,        // message from another node\nM_UPDSSTRENGTH, // message to change the sensing radius\nM_SELF,\t\t\t// test message for the application\nM_ACTIVATE,        // message from another node\nM_HIGHLOW,     // message from higher layer to lower layer\n};\n");
					sw.Write("// other includes...\n#include \"macros.h\"\n#endif\n");
					sw.Close();

					sw = File.CreateText(directoryPath+"\\\\n"+ this.Z.nodeArray.Count +"_network.txt");
					// The base node gets 5 in the role column; every other node gets its
					// occupation value, zero included.
					foreach(Node aNode in Z.area_Nodes)
					{
						if(aNode.base_node)
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 5 "+aNode.f_id+" "+aNode.energy);
						}
						else
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" "+aNode.occupation+" "+aNode.f_id+" "+aNode.energy);

						}
						
					}
					sw.Close();
					StreamWriter execFile = File.AppendText(directoryPath+"\\\\"+directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".bat");
					string upper = directoryPath.Substring(0,directoryPath.LastIndexOf("\\"));
					upper = upper.Substring(0,upper.LastIndexOf("\\"));
					
					for(int counter =1;counter<5;counter++)
					{
						sw = File.CreateText(directoryPath+"\\n"+this.Z.nodeArray.Count+"_p"+counter+"_init.ini");
					
						sw.Write("[General]\nnetwork = WSN\n\nini-warnings = no\nwarnings = yes\nsnapshot-file = test.sna\noutput-vector-file = test.vec\nsim-time-limit = 90000s\ncpu-time-limit= 90000s\ntotal-stack-kb = 20480\n\n");
						sw.Write("[Cmdenv]\nmodule-messages = yes\nverbose-simulation = no\ndisplay-update = 0.5s\n\n");
						sw.Write("[Tkenv]\ndefault-run=1\nuse-mainwindow = yes\nprint-banners = no\nslowexec-delay = 0ms\nupdate-freq-fast = 10\nupdate-freq-express = 100\nbreakpoints-enabled = yes\nanimation-delay=0s\nanimation-speed=3\n\n");
						sw.Write("[DisplayStrings]\n\n");				
						sw.Write("[Parameters]\n\n");
						sw.WriteLine("WSN.NNODES = "+this.Z.area_Nodes.Count);	
						sw.WriteLine("WSN.MAXCONN = "+(this.Z.area_Nodes.Count+1));	
						sw.WriteLine("WSN.NODE_SENSING_RADIUS = "+this.node_sensing_radius);
						sw.WriteLine("WSN.NODE_COMMUNICATION_RADIUS = "+this.node_communication_radius);
						sw.WriteLine("WSN.NODE_ENERGY = "+this.node_energy);
						sw.WriteLine("WSN.ZONE_X = "+this.Z.xmax);			
						sw.WriteLine("WSN.ZONE_Y = "+this.Z.ymax);	
			
						sw.WriteLine("");	
						sw.WriteLine("WSN.FILE_NETWORK_POS = \""+directoryPath+"\\n"+this.Z.nodeArray.Count +"_network.txt\"");
						sw.WriteLine("WSN.FILE_MOV = \""+upper+"\\Paths\\path_"+counter+".txt\"");
						sw.WriteLine("WSN.FILE_ENERGY= \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Skeleton_energy.txt\"");
						sw.WriteLine("WSN.FILE_TRACE = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Skeleton_trace.txt\"");	
						sw.WriteLine("WSN.FILE_LIVING_TIME = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Skeleton_living_time.txt\"");

	
						sw.Write("\n[Run 1]\n\nrandom = 324342\n");
						sw.Close();

						DirectoryInfo  result_DIR= new DirectoryInfo(upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter);

						if (!result_DIR.Exists)
						{
							result_DIR.Create();
						}

						execFile.WriteLine(directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".exe -f n"+this.Z.nodeArray.Count +"_p"+counter+"_init.ini");

					}
					

	
					
	
					execFile.Close();
				}
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
		}

		/// <summary>
		/// Shows a short help text in a message box.
		/// </summary>
		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("File --> Import = import a text file from position collection phase\nTool = Implement processing phase.\nConfig=Set parametter for the sensor network","Help");
		}

		/// <summary>
		/// Writes the same nodes as the skeleton export and differs only in its
		/// OCO_Shortest_reorganization result file names.
		/// </summary>
		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			Graphics g= this.CreateGraphics();
			if(this.processed)
			{
				if(Z.support_N_N)
				{
					Z.check_main_route(g);
				}
				Z.check_sub_routes(g);

				string directoryPath="";
				folderBrowserDialog1.Description="Select Simulation Folder";
				if (folderBrowserDialog1.ShowDialog()!=DialogResult.OK)
					return;
				directoryPath=folderBrowserDialog1.SelectedPath.Replace('/','\\');
				if(directoryPath!="")
				{
					StreamWriter sw = File.CreateText(directoryPath+"\\globaldef.h");
					
					sw.Write("#ifndef __GLOBAL_H\n#define __GLOBAL_H\n\n");
					sw.WriteLine("#define NNODES (int)(parentModule()->par(\"NNODES\"))");
					sw.WriteLine("#define MAXCONN (int)(parentModule()->par(\"MAXCONN\"))");
					sw.WriteLine("#define SRADIUS "+this.node_sensing_radius);
					sw.WriteLine("#define CRADIUS "+this.node_communication_radius);
					sw.WriteLine("// constants used for position and mobility");
					sw.WriteLine("#define SPACEX "+this.Z.xmax);
					sw.WriteLine("#define SPACEY "+this.Z.ymax);
					sw.WriteLine("// margins around the display area");
					sw.Write("// message types\nenum {\nM_LOWHIGH,     // message from lower layer to higher layer\nM_NODE,        // message from another node\nM_UPDSSTRENGTH, // message to change the sensing radius\nM_SELF,\t\t\t// test message for the application\nM_ACTIVATE,        // message from another node\nM_HIGHLOW,     // message from higher layer to lower layer\n};\n");
					sw.Write("// other includes...\n#include \"macros.h\"\n#endif\n");
					sw.Close();

					sw = File.CreateText(directoryPath+"\\\\n"+ this.Z.nodeArray.Count +"_network.txt");
					foreach(Node aNode in Z.area_Nodes)
					{
						if(aNode.base_node)
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" 5 "+aNode.f_id+" "+aNode.energy);
						}
						else
						{
							sw.WriteLine(aNode.id+" "+aNode.position.X+" "+aNode.position.Y+" "+aNode.occupation+" "+aNode.f_id+" "+aNode.energy);

						}
						
					}
					sw.Close();
					StreamWriter execFile = File.AppendText(directoryPath+"\\\\"+directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".bat");
					// Both of these Substring calls throw if the chosen folder is fewer than two
					// levels below a root, because LastIndexOf then returns -1.
					string upper = directoryPath.Substring(0,directoryPath.LastIndexOf("\\"));
					upper = upper.Substring(0,upper.LastIndexOf("\\"));
					
					for(int counter =1;counter<5;counter++)
					{
						sw = File.CreateText(directoryPath+"\\n"+this.Z.nodeArray.Count+"_p"+counter+"_init.ini");
					
						sw.Write("[General]\nnetwork = WSN\n\nini-warnings = no\nwarnings = yes\nsnapshot-file = test.sna\noutput-vector-file = test.vec\nsim-time-limit = 90000s\ncpu-time-limit= 90000s\ntotal-stack-kb = 20480\n\n");
						sw.Write("[Cmdenv]\nmodule-messages = yes\nverbose-simulation = no\ndisplay-update = 0.5s\n\n");
						sw.Write("[Tkenv]\ndefault-run=1\nuse-mainwindow = yes\nprint-banners = no\nslowexec-delay = 0ms\nupdate-freq-fast = 10\nupdate-freq-express = 100\nbreakpoints-enabled = yes\nanimation-delay=0s\nanimation-speed=3\n\n");
						sw.Write("[DisplayStrings]\n\n");				
						sw.Write("[Parameters]\n\n");
						sw.WriteLine("WSN.NNODES = "+this.Z.area_Nodes.Count);	
						sw.WriteLine("WSN.MAXCONN = "+(this.Z.area_Nodes.Count+1));	
						sw.WriteLine("WSN.NODE_SENSING_RADIUS = "+this.node_sensing_radius);
						sw.WriteLine("WSN.NODE_COMMUNICATION_RADIUS = "+this.node_communication_radius);
						sw.WriteLine("WSN.NODE_ENERGY = "+this.node_energy);
						sw.WriteLine("WSN.ZONE_X = "+this.Z.xmax);			
						sw.WriteLine("WSN.ZONE_Y = "+this.Z.ymax);	
			
						sw.WriteLine("");	
						sw.WriteLine("WSN.FILE_NETWORK_POS = \""+directoryPath+"\\n"+this.Z.nodeArray.Count +"_network.txt\"");
						sw.WriteLine("WSN.FILE_MOV = \""+upper+"\\Paths\\path_"+counter+".txt\"");
						sw.WriteLine("WSN.FILE_ENERGY= \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_reorganization_energy.txt\"");
						sw.WriteLine("WSN.FILE_TRACE = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_reorganization_trace.txt\"");	
						sw.WriteLine("WSN.FILE_LIVING_TIME = \""+upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter+"\\OCO_Shortest_reorganization_living_time.txt\"");

	
						sw.Write("\n[Run 1]\n\nrandom = 324342\n");
						sw.Close();

						DirectoryInfo  result_DIR= new DirectoryInfo(upper+"\\Results\\n"+this.Z.nodeArray.Count +"_p"+counter);

						if (!result_DIR.Exists)
						{
							result_DIR.Create();
						}

						execFile.WriteLine(directoryPath.Substring(directoryPath.LastIndexOf("\\")+1,directoryPath.Length-directoryPath.LastIndexOf("\\")-1)+".exe -f n"+this.Z.nodeArray.Count +"_p"+counter+"_init.ini");

					}
					
					execFile.Close();
				}
			}
			else
			{
				MessageBox.Show("The zone was NOT processed!!!");
			
			}
		}
	}

}
