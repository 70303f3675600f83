namespace CommonPrePrimary
{
    public partial class Print
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Image profileimage;
        protected global::System.Web.UI.WebControls.Image FatherPhoto;
        protected global::System.Web.UI.WebControls.Image MotherPhoto;
        protected global::System.Web.UI.WebControls.Label lblregistrationno;
        protected global::System.Web.UI.WebControls.Label lblFeePaid;
        protected global::System.Web.UI.WebControls.Label lbltxnid;
        protected global::System.Web.UI.WebControls.Label lblclass;
        protected global::System.Web.UI.WebControls.Label lblFullname;
        protected global::System.Web.UI.WebControls.Label lbldob;
        protected global::System.Web.UI.WebControls.Label lblAgeAsOn;
        protected global::System.Web.UI.WebControls.Label lblGender;
        protected global::System.Web.UI.WebControls.Label lblCaSTE;
        protected global::System.Web.UI.WebControls.Label lblaadhar;
        protected global::System.Web.UI.WebControls.Label lblmottounge;
        protected global::System.Web.UI.WebControls.Label lblfathername;
        protected global::System.Web.UI.WebControls.Label lblmothername;
        protected global::System.Web.UI.WebControls.Label lblfatocu;
        protected global::System.Web.UI.WebControls.Label lblmotocu;
        protected global::System.Web.UI.WebControls.Label lblfatofcaddress;
        protected global::System.Web.UI.WebControls.Label lblmotofcaddress;
        protected global::System.Web.UI.WebControls.Label lblfatmobilenum;
        protected global::System.Web.UI.WebControls.Label lblmothermobilenum;
        protected global::System.Web.UI.WebControls.Label lblfatheremail;
        protected global::System.Web.UI.WebControls.Label lblmotheremail;
        protected global::System.Web.UI.WebControls.Label lblCAddress;
        protected global::System.Web.UI.WebControls.Label lblCCity;
        protected global::System.Web.UI.WebControls.Label lblCState;
        protected global::System.Web.UI.WebControls.Label lblcPin;
        protected global::System.Web.UI.WebControls.Label lblpreSchl;
        protected global::System.Web.UI.WebControls.Label lblmedium;
        protected global::System.Web.UI.WebControls.Label lblmarks;
        protected global::System.Web.UI.WebControls.Label lblsibling;
        protected global::System.Web.UI.WebControls.Label lbladmnum;
        protected global::System.Web.UI.WebControls.Label lblsiblingName;
        protected global::System.Web.UI.WebControls.Label lblClassSection1;
        protected global::System.Web.UI.WebControls.Label lbltwinFullName;
        protected global::System.Web.UI.WebControls.Label lblchildrenMartyrs;
        protected global::System.Web.UI.WebControls.Label lblchildrenMartyrspoint;
        protected global::System.Web.UI.WebControls.Label lblparentworksister;
        protected global::System.Web.UI.WebControls.Label lblparentworksisterPoint;
        protected global::System.Web.UI.WebControls.Label lblAlumniSister;
        protected global::System.Web.UI.WebControls.Label lblfathername1;
        protected global::System.Web.UI.WebControls.Label lblmothername1;
        protected global::System.Web.UI.WebControls.Label lblFullname1;
        protected global::System.Web.UI.WebControls.Label lbldate;
    }
}
