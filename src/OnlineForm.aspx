<%@ Page Language="C#" Inherits="CommonPrePrimary.OnlineForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Application Form 2024-25</title>
<style>.modalBackground { background: #888; } #Panl1 { position: fixed; top: 20%; left: 30%; background: #fff; border: 1px solid #333; padding: 1em; }</style></head>
<body>
<form id="form1" runat="server">
    <uc:BrilariaMenu ID="BrilariaMenu1" runat="server" />
    <asp:Panel ID="logopanel" runat="server">
        <h1><asp:HyperLink ID="sitename" runat="server" NavigateUrl="~/Default.aspx" Text="GREENFIELD ACADEMY" /></h1>
        <asp:HyperLink ID="lblAddress" runat="server" NavigateUrl="~/Instruction.aspx" Text="Online Pre-School Registration Form, Session 2024-25" />
        <asp:PlaceHolder ID="facebookPlaceHolder" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panl1" runat="server">
        <h3>Change password</h3>
        <p><asp:Label ID="Label2" runat="server" Text="Old password" /> <asp:TextBox ID="txtold_UserName" runat="server" TextMode="Password" /></p>
        <p><asp:Label ID="Label3" runat="server" Text="New password" /> <asp:TextBox ID="txt_New_Password" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnpswsave" runat="server" Text="Save" OnClick="btnpswsave_Click" /> <asp:Button ID="Button2" runat="server" Text="Close" />
    </asp:Panel>
    <p><asp:Label ID="Label1" runat="server" Text="Application form" /> <asp:Button ID="btnChnagePsw" runat="server" Text="Change Password" /></p>
    <ajaxToolkit:ModalPopupExtender ID="mp1" runat="server" TargetControlID="btnChnagePsw" PopupControlID="Panl1" CancelControlID="Button2" BackgroundCssClass="modalBackground" />
    <table>
        <tr><td>Class *</td><td><asp:DropDownList ID="ddlclass" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>Nursery</asp:ListItem><asp:ListItem>LKG</asp:ListItem><asp:ListItem>UKG</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator15" runat="server" ControlToValidate="ddlclass" ValidationGroup="FinalSubmit" ErrorMessage="Please select the class" ForeColor="Red" /></td></tr>
        <tr><td>First name of the child *</td><td><asp:TextBox ID="txtappfname" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtappfname" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the first name" ForeColor="Red" /></td></tr>
        <tr><td>Middle name</td><td><asp:TextBox ID="txtappmname" runat="server" /></td></tr>
        <tr><td>Last name</td><td><asp:TextBox ID="txtapplname" runat="server" /></td></tr>
        <tr><td>Date of birth (dd/mm/yyyy) *</td><td><asp:TextBox ID="txtdob" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtdob" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the date of birth" ForeColor="Red" /></td></tr>
        <tr><td>Age *</td><td><asp:TextBox ID="txtage" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtage" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the age" ForeColor="Red" /> <asp:Label ID="lblage" runat="server" Visible="false" ForeColor="Red" /></td></tr>
        <tr><td>Gender *</td><td><asp:DropDownList ID="ddlgender" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="ddlgender" ValidationGroup="FinalSubmit" ErrorMessage="Please select the gender" ForeColor="Red" /></td></tr>
        <tr><td>Category *</td><td><asp:DropDownList ID="ddlcategory" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>General</asp:ListItem><asp:ListItem>OBC</asp:ListItem><asp:ListItem>SC</asp:ListItem><asp:ListItem>ST</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="ddlcategory" ValidationGroup="FinalSubmit" ErrorMessage="Please select the category" ForeColor="Red" /></td></tr>
        <tr><td>Aadhar No.</td><td><asp:TextBox ID="txtaadhar" runat="server" /></td></tr>
        <tr><td>Mother tongue *</td><td><asp:TextBox ID="txtmotounge" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator18" runat="server" ControlToValidate="txtmotounge" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the mother tongue" ForeColor="Red" /></td></tr>
        <tr><td>Father's name *</td><td><asp:TextBox ID="txtfmfname" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtfmfname" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the father's name" ForeColor="Red" /></td></tr>
        <tr><td>Mother's name *</td><td><asp:TextBox ID="txtmfname" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtmfname" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the mother's name" ForeColor="Red" /></td></tr>
        <tr><td>Father's occupation *</td><td><asp:TextBox ID="txtfatheroccu" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtfatheroccu" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the father's occupation" ForeColor="Red" /></td></tr>
        <tr><td>Mother's occupation *</td><td><asp:TextBox ID="txtmotherocu" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtmotherocu" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the mother's occupation" ForeColor="Red" /></td></tr>
        <tr><td>Father's office address *</td><td><asp:TextBox ID="txtfatofcadress" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="txtfatofcadress" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the father's office address" ForeColor="Red" /></td></tr>
        <tr><td>Mother's office address</td><td><asp:TextBox ID="txtmotofcaddress" runat="server" /></td></tr>
        <tr><td>Father's mobile no. *</td><td><asp:TextBox ID="txtfatmobileno" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtfatmobileno" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the father's mobile no." ForeColor="Red" /></td></tr>
        <tr><td>Mother's mobile no.</td><td><asp:TextBox ID="txtmotmobileno" runat="server" /></td></tr>
        <tr><td>Father's e-mail ID *</td><td><asp:TextBox ID="txtfatemailid" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtfatemailid" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the father's e-mail ID" ForeColor="Red" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtfatemailid" ValidationGroup="FinalSubmit" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail ID" ForeColor="Red" /></td></tr>
        <tr><td>Mother's e-mail ID</td><td><asp:TextBox ID="txtmotemailid" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtmotemailid" ValidationGroup="FinalSubmit" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail ID" ForeColor="Red" /></td></tr>
        <tr><td>Correspondence address *</td><td><asp:TextBox ID="txtcaddress" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator20" runat="server" ControlToValidate="txtcaddress" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the address" ForeColor="Red" /></td></tr>
        <tr><td>City *</td><td><asp:TextBox ID="txtccity" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator21" runat="server" ControlToValidate="txtccity" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the city" ForeColor="Red" /></td></tr>
        <tr><td>State *</td><td><asp:DropDownList ID="ddlcstate" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>Delhi</asp:ListItem><asp:ListItem>Haryana</asp:ListItem><asp:ListItem>Uttar Pradesh</asp:ListItem><asp:ListItem>Rajasthan</asp:ListItem><asp:ListItem>Punjab</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator22" runat="server" ControlToValidate="ddlcstate" ValidationGroup="FinalSubmit" ErrorMessage="Please select the state" ForeColor="Red" /></td></tr>
        <tr><td>PIN code *</td><td><asp:TextBox ID="txtcpin" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator23" runat="server" ControlToValidate="txtcpin" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the PIN code" ForeColor="Red" /></td></tr>
        <tr><td>Previous school *</td><td><asp:TextBox ID="txtPreSchl" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator16" runat="server" ControlToValidate="txtPreSchl" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the previous school (or None)" ForeColor="Red" /></td></tr>
        <tr><td>Medium</td><td><asp:TextBox ID="txtMedium" runat="server" /></td></tr>
        <tr><td>Marks / grade</td><td><asp:TextBox ID="txtMarks" runat="server" /></td></tr>
        <tr><td>Sibling in the school *</td><td><asp:DropDownList ID="ddlsibling" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlsibling_SelectedIndexChanged"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>No</asp:ListItem><asp:ListItem>Yes</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator25" runat="server" ControlToValidate="ddlsibling" ValidationGroup="FinalSubmit" ErrorMessage="Please select Yes or No" ForeColor="Red" /></td></tr>
    </table>
    <asp:Panel ID="pnlhideAdnum" runat="server">
        <p>Sibling's admission no. * <asp:TextBox ID="txtadmNum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtadmNum" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the sibling's admission no." ForeColor="Red" /></p>
    </asp:Panel>
    <asp:Panel ID="pnlhidesibling" runat="server">
        <p>Sibling's name * <asp:TextBox ID="txtsiblingName1" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator17" runat="server" ControlToValidate="txtsiblingName1" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the sibling's name" ForeColor="Red" /></p>
        <p>Sibling's class and section * <asp:TextBox ID="txtsiblingclassSection1" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator19" runat="server" ControlToValidate="txtsiblingclassSection1" ValidationGroup="FinalSubmit" ErrorMessage="Please enter the sibling's class and section" ForeColor="Red" /></p>
    </asp:Panel>
    <p>Photograph of the child * <asp:FileUpload ID="FUphotograph" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator38" runat="server" ControlToValidate="FUphotograph" ValidationGroup="FinalSubmit" ErrorMessage="Please upload the photograph" ForeColor="Red" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="FUphotograph" ValidationGroup="FinalSubmit" ValidationExpression="^.+\.([jJ][pP][eE]?[gG]|[pP][nN][gG])$" ErrorMessage="Only .jpg or .png" ForeColor="Red" /></p>
    <p>Photograph of the mother <asp:FileUpload ID="FUMother" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="FUMother" ValidationGroup="FinalSubmit" ValidationExpression="^.+\.([jJ][pP][eE]?[gG]|[pP][nN][gG])$" ErrorMessage="Only .jpg or .png" ForeColor="Red" /></p>
    <p>Photograph of the father <asp:FileUpload ID="FUFather" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="FUFather" ValidationGroup="FinalSubmit" ValidationExpression="^.+\.([jJ][pP][eE]?[gG]|[pP][nN][gG])$" ErrorMessage="Only .jpg or .png" ForeColor="Red" /></p>
    <p><asp:CheckBox ID="Chkdeclare" runat="server" Text="I declare that the details given above are correct." /></p>
    <asp:Button ID="btnsave" runat="server" Text="Save and Pay Rs. 25.00" ValidationGroup="FinalSubmit" OnClick="btnsave_Click" />
    <script type="text/javascript">
        document.getElementById('<%= Chkdeclare.ClientID %>').onclick = function () { document.getElementById('<%= btnsave.ClientID %>').disabled = !this.checked; };
    </script>
</form>
</body>
</html>
