namespace ns_tormelin
{
    using System.Windows.Forms;

    /// <summary>
    /// TreeView with double buffering switched on to reduce flicker while redrawing.
    /// </summary>
    public class uc_treeview : TreeView
    {
        private uc_treeview pr_this { get; set; } = null;

        /// <summary>
        /// Consturctor of this Class
        /// </summary>
        public uc_treeview() : base()
        {
            this.pr_this = this;

            this.DoubleBuffered = true;

        } // public uc_treeview() : base()

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

    } // public class uc_treeview : TreeView

} // namespace ns_tormelin
