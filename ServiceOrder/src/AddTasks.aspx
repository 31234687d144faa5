<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddTasks.aspx.cs" Inherits="ServiceOrder.AddTasks" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnSearchSeparate" runat="server" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:HiddenField ID="hdnIsSelected" runat="server" Value="false" />
            <asp:HiddenField ID="hdntaskaddedSuccess" runat="server" />
            <asp:HiddenField ID="hdnSuccessHdr" runat="server" />
            <asp:HiddenField ID="hdnServiceOrder" runat="server" />
            <asp:HiddenField ID="hdnServiceOrderSegment" runat="server" />
            <asp:HiddenField ID="hdnInterfaceID" runat="server" />
            <asp:HiddenField ID="hdnSerialNo" runat="server" />
            <asp:HiddenField ID="hdnModelCode" runat="server" />
            <asp:HiddenField ID="hdnservicecenter" runat="server" />
            <asp:HiddenField ID="hdnCanIsEdit" runat="server" />
            <asp:HiddenField ID="hdnErrorHeader" runat="server" />
            <asp:HiddenField ID="HdnErrorMsg" runat="server" />
            <asp:HiddenField ID="hdnIsSRTImplemented" runat="server" />
            <asp:ScriptManager ID="AddTasksSM" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddTask" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSOSegmentHeader" runat="server" />
            <asp:Label ID="lblSOSegment" runat="server" />
            <br />
            <asp:Label ID="lblCustomerNameHeader" runat="server" />
            <asp:Label ID="lblCustomerName" runat="server" />
            <asp:Label ID="lblTaskCode" runat="server" />
            <asp:TextBox ID="txtTaskCode" runat="server" />
            <asp:CheckBox ID="chkShowAll" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblEstimatedHours" runat="server" />
            <asp:TextBox ID="txtEstimatedHours" runat="server" />
            <asp:Button ID="btnSaveNew" runat="server" OnClick="btnSaveNew_Click" OnClientClick="return validTask();" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" OnClientClick="return validTask();" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddTask" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
    <script type="text/javascript">
        // The task code is looked up as it is typed; the chosen task brings its description and estimated hours.
        function field(id) { return document.getElementById(id); }
        suggest('txtTaskCode', function (text, done) {
            PageMethods.GetTasks(text, field('txtDescription').value, field('hdnSearchSeparate').value, !!(field('chkShowAll') && field('chkShowAll').checked),
                field('hdnInterfaceID').value, field('hdnModelCode').value, field('hdnSerialNo').value, done, pageFailure);
        }, function (task) { return task.TaskCode + ' - ' + task.TaskDescription; }, function (task) {
            field('hdnIsSelected').value = task ? 'true' : 'false';
            if (!task) return;
            field('txtTaskCode').value = task.TaskCode;
            field('txtDescription').value = task.TaskDescription;
            PageMethods.GetTaskEstimatedHours(field('hdnServiceOrder').value, field('hdnServiceOrderSegment').value, task.TaskCode,
                function (hours) { field('txtEstimatedHours').value = hours; }, pageFailure);
        });
        function validTask() {
            var hours = Number(field('txtEstimatedHours').value);
            if (field('hdnIsSelected').value !== 'true' || field('txtTaskCode').value === '') {
                jAlert(JSMessage.prototype.InvalidTaskMsg, JSMessage.prototype.InvalidTaskHdr);
                return false;
            }
            if (field('txtEstimatedHours').value === '') {
                jAlert(JSMessage.prototype.TaskEstimatedHoursMsg, JSMessage.prototype.InvalidEstimatedHoursHdr);
                return false;
            }
            if (isNaN(hours) || hours <= 0) {
                jAlert(JSMessage.prototype.InvalidEstimatedHoursMsg, JSMessage.prototype.InvalidEstimatedHoursHdr);
                return false;
            }
            return true;
        }
    </script>
</body>
</html>
