/*
 * A Details-view ListView that keeps one column of web addresses. Callers fill it through Add,
 * which skips duplicates. Deletions come from the context menu or a confirmed double-click and are
 * then reported through ChangedEvent. The Opening handler sets which menu items are enabled just
 * before the menu appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace fendano.MyControl
{
    /// <summary>
    /// Single-column list of web addresses with a context menu to delete or clear entries. Every
    /// removal through the menu or a double-click raises ChangedEvent.
    /// </summary>
    public class UrlPanel:ListView
    {
        public UrlPanel()
        {
            // Creates the column, the context menu and its items, and wires every handler; the
            // menu fields stay null until this runs.
            InitializeComponent();
        }

        public delegate void HasChangedHandler();
        public event HasChangedHandler ChangedEvent;

        /// <summary>
        /// Subscribers run after the list has already changed. Nothing happens when there are none.
        /// </summary>
        private void HasChanged()
        {
            if (ChangedEvent != null)
                ChangedEvent();
        }

        private void 清空CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Items.Clear();
            HasChanged();
        }

        private void 删除网址DToolStripMenuItem_Click(object sender, EventArgs e)
        {
           foreach(ListViewItem item in this.SelectedItems)
           {
                this.Items.Remove(item);
           }
            // Raised once after the whole selection is removed, not once per item.
            HasChanged();
        }

        /// <summary>
        /// Delete is enabled only when something is selected, and Clear only when the list is not
        /// empty.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (this.SelectedItems.Count <= 0)
                删除网址DToolStripMenuItem.Enabled = false;
            else
                删除网址DToolStripMenuItem.Enabled =true;
            清空CToolStripMenuItem.Enabled = this.Items.Count > 0;
        }

        /// <summary>
        /// Double-click removes only the first selected item, and only after the user confirms.
        /// </summary>
        private void UrlPanel_DoubleClick(object sender, EventArgs e)
        {
            if (this.SelectedItems.Count > 0)
                if (MessageBox.Show("确定要删除该网址吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Items.Remove(this.SelectedItems[0]);
                    HasChanged();
                }
        }

        /// <summary>
        /// Exact, case-sensitive match on item text, so a duplicate is silently ignored. Adding
        /// does not raise ChangedEvent.
        /// </summary>
        public void Add(string url)
        {
            foreach(ListViewItem item in this.Items)
            {
                if (item.Text == url)
                    return;
            }
            // Items.Add(string) creates an item whose Text is url, which is the value the loop
            // above compares against on later calls.
            this.Items.Add(url);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns contextMenuStrip1, which was created with it, so disposing the
            // container also disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除网址DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "网址";
            this.columnHeader1.Width = 300;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除网址DToolStripMenuItem,
            this.清空CToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(142, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 删除网址DToolStripMenuItem
            // 
            this.删除网址DToolStripMenuItem.Name = "删除网址DToolStripMenuItem";
            this.删除网址DToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.删除网址DToolStripMenuItem.Text = "删除网址(&D)";
            this.删除网址DToolStripMenuItem.Click += new System.EventHandler(this.删除网址DToolStripMenuItem_Click);
            // 
            // 清空CToolStripMenuItem
            // 
            this.清空CToolStripMenuItem.Name = "清空CToolStripMenuItem";
            this.清空CToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.清空CToolStripMenuItem.Text = "清空(&C)";
            this.清空CToolStripMenuItem.Click += new System.EventHandler(this.清空CToolStripMenuItem_Click);

            // 
            // UrlPanel
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.FullRowSelect = true;
            this.GridLines = true;
            this.View = System.Windows.Forms.View.Details;

            this.DoubleClick += new EventHandler(UrlPanel_DoubleClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除网址DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空CToolStripMenuItem;
    }
}
