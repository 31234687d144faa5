<%@ WebHandler Language="C#" CodeBehind="viewMngNlogDataTable.ashx.cs" Class="ServiceOrder.viewMngNlogDataTable" %>
