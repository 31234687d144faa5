// The site's client script: the functions that the pages' code calls through
// ScriptManager.RegisterStartupScript / ClientScript and through control attributes, in their
// plainest working form. A popup page is shown in an iframe dialog of its host page
// (iframe#divCommonMod over div#divFaderMod; a page that does not declare them gets them here);
// the popup talks to its host through parent.xxx().

// ---- messages -------------------------------------------------------------------------------
// jAlert(message, title[, callback]): a message box; the callback runs when it is closed. (The
// browser's alert is kept: a page may name a variable of its own alert, as AddSegment does.)
var browserAlert = window.alert;
function jAlert(message, title, callback) {
    var text = String(message == null ? '' : message).replace(/<br\s*\/?>/gi, '\n').replace(/<[^>]*>/g, '');
    browserAlert.call(window, (title ? title + '\n\n' : '') + text);
    if (typeof callback === 'function') callback(true);
}

// jConfirm(message, title, callback): a yes/no question; the callback gets true or false.
function jConfirm(message, title, callback) {
    var text = String(message == null ? '' : message).replace(/<br\s*\/?>/gi, '\n').replace(/<[^>]*>/g, '');
    var answer = confirm((title ? title + '\n\n' : '') + text);
    if (typeof callback === 'function') callback(answer);
    return answer;
}

// JSMessage: the texts of the page's messages that the page's code sets in the user's language
// (JSMessage.prototype.Xxx = '...') for its client script to read.
function JSMessage() { }

// A small selector for the few page scripts that call $('#id').focus() / .val(v).
if (typeof window.$ === 'undefined') {
    window.$ = function (selector) {
        var el = document.querySelector(selector);
        return {
            focus: function () { if (el) el.focus(); return this; },
            val: function (v) { if (v === undefined) return el ? el.value : undefined; if (el) el.value = v; return this; }
        };
    };
}

// ---- the popup dialog (host side) -----------------------------------------------------------
function dialogParts() {
    var frame = document.getElementById('divCommonMod');
    var fader = document.getElementById('divFaderMod');
    if (!fader) {
        fader = document.createElement('div');
        fader.id = 'divFaderMod';
        fader.className = 'dialogFader';
        fader.style.display = 'none';
        document.body.appendChild(fader);
    }
    if (!frame) {
        frame = document.createElement('iframe');
        frame.id = 'divCommonMod';
        frame.className = 'dialogFrame';
        frame.style.display = 'none';
        document.body.appendChild(frame);
    }
    return { frame: frame, fader: fader };
}

// showDialog(url): opens the page at url in the dialog.
function showDialog(url) {
    var d = dialogParts();
    d.frame.src = url;
    d.fader.style.display = 'block';
    d.frame.style.display = 'block';
    return false;
}

function isDialogOpen() {
    var frame = document.getElementById('divCommonMod');
    return !!frame && frame.style.display !== 'none';
}

function hideDialog() {
    var frame = document.getElementById('divCommonMod');
    var fader = document.getElementById('divFaderMod');
    if (frame) { frame.style.display = 'none'; frame.src = 'about:blank'; }
    if (fader) fader.style.display = 'none';
    return false;
}

// Reloads the host page with a plain GET (a postback would be posted again).
function reloadPage() {
    window.location.href = window.location.href.split('#')[0];
}

// The popup is closed; the host stays as it is.
function closePopWithoutReload() { return hideDialog(); }

// The popup is closed and the host page reloaded.
function closePopAndReload() { hideDialog(); reloadPage(); return false; }

// Host pages that are not ParentPages (ParentPage defines closeLoad itself, to the same end).
function closeLoad() { return closePopAndReload(); }

// closeLoadPath(...): the popups AddBreak/AddShift (service centre, company) and
// AddClock/LaborDetails (index, date, employee) are done: close and reload the host.
function closeLoadPath() { return closePopAndReload(); }

// closeandReload(): called by a popup (parent.closeandReload()) when it is done or finds no
// signed-in user, and by a page on itself when there is no signed-in user. Inside a popup it
// hands over to the host; on the host it closes the popup and reloads, and with no popup open
// (the host itself has no user) it goes to the login page.
function closeandReload() {
    if (window.parent && window.parent !== window && typeof window.parent.closeandReload === 'function') {
        return window.parent.closeandReload();
    }
    if (isDialogOpen()) return closePopAndReload();
    window.location.href = 'LoginForm.aspx';
    return false;
}

// closeWindow(...): a popup that is done closes itself and its host reloads. The popups that
// pass the order's keys end them with the message to show and its title.
function closeWindow() {
    var close = function () {
        if (window.parent && window.parent !== window && typeof window.parent.closePopAndReload === 'function') {
            window.parent.closePopAndReload();
        }
    };
    var n = arguments.length;
    if (n >= 2) jAlert(arguments[n - 2], arguments[n - 1], close); else close();
    return false;
}

// saveNew(...): a line was saved with "save and new" (or refused): the message that ends the
// arguments is shown and the popup opens afresh for the next entry.
function saveNew() {
    var n = arguments.length;
    jAlert(arguments[n - 2], arguments[n - 1], function () { window.location.href = window.location.href; });
    return false;
}

// closeWindowNew(...): "save and new" failed: as closeWindow.
function closeWindowNew() { return closeWindow.apply(this, arguments); }

// imgcloseWindow(): the popup's close image: close without reloading the host.
function imgcloseWindow() {
    if (window.parent && window.parent !== window && typeof window.parent.closePopWithoutReload === 'function') {
        return window.parent.closePopWithoutReload();
    }
    return false;
}

// ---- LoginForm --------------------------------------------------------------------------------
// Opens the company / service-centre chooser, which writes the ServiceCenterInfo cookie.
function ChangeCompanyOrServiceCenter() {
    return showDialog('ChangeCompanyServiceCenter.aspx');
}

// The chooser has written the cookie: LoginForm binds the employees of the chosen service centre.
function ChangeServiceReload() {
    hideDialog();
    __doPostBack('', 'ChangeServiceReload');
}

// Hides the panel of a ModalPopupExtender (its close button).
function hidePopup(id) {
    var panel = document.getElementById(id);
    if (panel) panel.style.display = 'none';
    return false;
}

// ---- date picker ----------------------------------------------------------------------------
// The calendar button of ucDateTime: asks for the date in the text box's format; a text box
// with AutoPostBack posts the change back.
function pickDate(textBoxId) {
    var box = document.getElementById(textBoxId);
    if (!box) return false;
    var value = prompt('Date', box.value);
    if (value !== null && value !== box.value) {
        box.value = value;
        if (typeof box.onchange === 'function') box.onchange();
    }
    return false;
}

// ---- master page clock ------------------------------------------------------------------------
// Shows the browser's time in the label each second.
function startClock(labelId) {
    var label = document.getElementById(labelId);
    if (!label) return;
    var tick = function () { label.innerHTML = new Date().toLocaleString(); };
    tick();
    setInterval(tick, 1000);
}

// Keeps the browser's local time in the hidden fields that the pages parse with DateTime.Parse
// (hdnLocalTime, hdnMstLocalTimeVal, hdnMilesLocalTime, hdnTrLocalTime).
function setLocalTimeFields() {
    var now = new Date();
    var pad = function (n) { return (n < 10 ? '0' : '') + n; };
    var text = now.getFullYear() + '/' + pad(now.getMonth() + 1) + '/' + pad(now.getDate()) + ' ' +
        pad(now.getHours()) + ':' + pad(now.getMinutes()) + ':' + pad(now.getSeconds());
    var inputs = document.querySelectorAll('input[id$=hdnLocalTime], input[id$=hdnMstLocalTimeVal], input[id$=hdnMilesLocalTime], input[id$=hdnTrLocalTime]');
    for (var i = 0; i < inputs.length; i++) inputs[i].value = text;
}
if (window.addEventListener) {
    window.addEventListener('load', function () { setLocalTimeFields(); setInterval(setLocalTimeFields, 1000); });
}

// ---- WorkOrders -------------------------------------------------------------------------------
// The selected row of the segment grid carries the order's values in hidden fields (found by
// name: a row's client ids end in the row index).
function segmentValue(row, name) {
    var field = row ? row.querySelector('input[name$="$' + name + '"]') : null;
    return field ? field.value : '';
}

function selectedSegmentRow() {
    return document.querySelector('table[id$=SegmentGrid] tr.selected');
}

// The query string that the segment popups read (each takes the keys it needs).
function segmentQuery(row) {
    var v = function (n) { return encodeURIComponent(segmentValue(row, n)); };
    return 'so=' + v('hdnSO') + '&sos=' + v('hdnSeg') + '&company=' + v('hdnCompany') +
        '&servicecenter=' + v('hdnServiceCenter') + '&customer=' + v('hdnCustomer') +
        '&customercode=' + v('hdnCustomerCode') + '&customercurrency=' + v('hdnCustomerCurrency') +
        '&status=' + v('hdnStatus') + '&unitnumber=' + v('hdnUnitNo') + '&unitno=' + v('hdnUnitNo') +
        '&modelCode=' + v('hdnModelNo') + '&serialNo=' + v('hdnSerialNo') + '&interfaceID=' + v('hdnInterfaceID') +
        '&allowunitsmulconfigurations=' + v('hdnAllowUnitsMulConfigurations') + '&workaddress=' + v('hdnWorkAddress') +
        '&eststrtime=' + v('hdnEstStart') + '&estendtime=' + v('hdnEstEnd') +
        '&estStartTime=' + v('hdnEstStart') + '&IsUniNoUpdated=false&Page=WorkOrders';
}

// Opens a popup page for the selected segment.
function SegmentPopup(page) {
    var row = selectedSegmentRow();
    if (!row || !segmentValue(row, 'hdnSO')) return false;
    return showDialog(page + '?' + segmentQuery(row));
}

// The documents of a segment row (its link in the documents column).
function DocumentsPopup(link) {
    var row = link.parentNode;
    while (row && row.tagName !== 'TR') row = row.parentNode;
    var callFor = document.querySelector('input[id$=hdnDocumentManagementCallFor]');
    var v = function (n) { return encodeURIComponent(segmentValue(row, n)); };
    return showDialog('DocumentManagement.aspx?ServiceOrder=' + v('hdnSO') + '&ServiceOrderSegment=' + v('hdnSeg') +
        '&UnitNo=' + v('hdnUnitNo') + '&modelNo=' + v('hdnModelNo') + '&status=' + v('hdnStatus') +
        '&callFor=' + encodeURIComponent(callFor ? callFor.value : ''));
}

// Add order (action=order) or add segment to the selected order (action=seg).
function AddOrderPopup(action) {
    var row = selectedSegmentRow();
    var query = 'action=' + action;
    if (action === 'seg' && row) query += '&' + segmentQuery(row) + '&custCode=' + encodeURIComponent(segmentValue(row, 'hdnCustomerCode'));
    return showDialog('AddSegment.aspx?' + query);
}

// A workflow command that the page's Page_Load reads from __EVENTARGUMENT.
function WorkOrderCommand(command, confirmFirst) {
    if (confirmFirst && !confirm(command + '?')) return false;
    __doPostBack('', command);
    return false;
}

function AcceptReject(action) {
    var row = selectedSegmentRow();
    if (!row) return false;
    var text = document.querySelector('input[id$=' + (action === 'Accept' ? 'hdnAcceptConfm' : 'hdnRejectConfm') + ']');
    if (text && text.value && !confirm(text.value)) return false;
    __doPostBack('', action + '|' + (row.rowIndex - 1));
    return false;
}

// The status image of a segment row completes the segment, or releases a complete one again.
// The page reads the row's status and the grid row (rowIndex, counting the header row).
function SegmentStatus(image) {
    var row = image.parentNode;
    while (row && row.tagName !== 'TR') row = row.parentNode;
    var state = segmentValue(row, 'hdnStatus');
    var question = document.querySelector('input[id$=' + (state === 'Complete' ? 'hdnMsgRelCnrm' : 'hdnMsgComCnrm') + ']');
    if (question && question.value && !confirm(question.value)) return false;
    var pendingStatus = [segmentValue(row, 'hdnCompany'), segmentValue(row, 'hdnSO'), segmentValue(row, 'hdnSeg'), state, row.rowIndex];
    sessionStorage.setItem('pendingStatus', pendingStatus.join('|')); // the postback reloads the page
    __doPostBack('', 'UpdateStatus|' + pendingStatus.join('|') + '|false');
    return false;
}

// The checks before completing a segment failed: errors only are shown; with warnings only
// (warningAvailable "True") the user may go on.
function ValidateSOComplete(message, title, warningAvailable) {
    var pending = sessionStorage.getItem('pendingStatus');
    if (String(warningAvailable).toLowerCase() === 'true' && pending) {
        jConfirm(message, title, function (yes) {
            if (yes) __doPostBack('', 'UpdateStatus|' + pending + '|true');
        });
    } else {
        jAlert(message, title);
    }
}

// AddSegment: the order or segment is made; the popup closes and the work orders show it.
function orderSuccessAlert(message, title) { jAlert(message, title, function () { closeWindow(); }); }
function orderFailureAlert(message, title) { jAlert(message, title); }
// AddEquipment: the unit is added (its number in the message); the page that opened the form comes
// back, where the unit is looked up (the equipment's JSON is not needed for that).
function EquipmentSuccessAlert(message, title, equipment) { jAlert(message, title, function () { history.back(); }); }
function EquipmentSuccessConfirmAlert(message, title, equipment) { return EquipmentSuccessAlert(message, title, equipment); }

function OpenCustomiseGridPage() {
    var id = /[?&]id=([^&]*)/.exec(window.location.search);
    return showDialog('Customize_Grid.aspx?page=' + (id ? id[1] : ''));
}

function CloseCustomiseGridAndRefreshPage(page) { hideDialog(); reloadPage(); }

// Sign-off report: choose the segments to include (ReportFilter), then the report opens.
function DisplaySignOffConfirmMessageBox(message, title) {
    if (window.event) window.event.preventDefault();
    var row = selectedSegmentRow();
    if (!row) return false;
    if (confirm((title ? title + '\n\n' : '') + message)) {
        showDialog('ReportFilter.aspx?SO=' + encodeURIComponent(segmentValue(row, 'hdnSO')) + '&SOS=' + encodeURIComponent(segmentValue(row, 'hdnSeg')) +
            '&UnitNo=' + encodeURIComponent(segmentValue(row, 'hdnUnitNo')));
    }
    return false;
}

function SetGridPagerWidth() { }

function TaskPercentagePopup(link) {
    var row = selectedSegmentRow();
    var taskRow = link.parentNode;
    while (taskRow && taskRow.tagName !== 'TR') taskRow = taskRow.parentNode;
    if (!row || !taskRow) return false;
    var cells = taskRow.cells;
    var text = function (i) { return encodeURIComponent((cells[i].textContent || '').trim()); };
    return showDialog('ViewTaskPercentage.aspx?ServiceOrder=' + text(1) + '&SOS=' + text(2) + '&TaskCode=' + text(3) +
        '&TaskCompletionPer=' + encodeURIComponent((link.textContent || '').trim()) + '&Page=WorkOrders' +
        '&Segmentid=' + encodeURIComponent(link.getAttribute('data-segmentid') || '') +
        '&ActualHours=' + encodeURIComponent(link.getAttribute('data-actualhours') || '0') +
        '&EstimatedStartTime=' + encodeURIComponent(segmentValue(row, 'hdnEstStart')) +
        '&EstimatedEndTime=' + encodeURIComponent(segmentValue(row, 'hdnEstEnd')));
}

// Popups that the page's code opens.
// AddPartPopup: back from the Ixberia catalogue, the parts of its cart for the order the punch-out
// was started from, whose values the Ixberia button kept in the SODetails cookie.
function AddPartPopup() {
    var cookie = ('; ' + document.cookie).split('; SODetails=')[1];
    if (!cookie) return false;
    var query = cookie.split(';')[0].split('&').map(function (pair) {
        var at = pair.indexOf('=');
        return pair.substring(0, at) + '=' + encodeURIComponent(decodeURIComponent(pair.substring(at + 1).replace(/\+/g, ' ')));
    });
    return showDialog('IxberiaInterface.aspx?' + query.join('&'));
}

// TechnicianStatus passes 'true': the labour details of a technician clocked out by the manager.
function LaborDetailsPopup(techStatusClockOut) { return showDialog('LaborDetails.aspx?indx=0' + (techStatusClockOut === 'true' ? '&TechStatusClockOut=true' : '')); }
function Travelmap() { return SegmentPopup('Travel.aspx'); }
function TravelEnd() { return SegmentPopup('TravelTime.aspx'); }
function TravelEndnew() { return SegmentPopup('TravelTime.aspx'); }

// ---- suggestions ------------------------------------------------------------------------------
// The pages' text boxes that look values up through a page method as the user types: fetch(text,
// done) asks the page method and hands done() the list; label(item) is the text a suggestion shows;
// pick(item) takes the chosen one (null: the text matches none).
function suggest(boxId, fetch, label, pick) {
    // The listeners sit on the document, so a text box that an update panel renders anew keeps them.
    var items = [];
    document.addEventListener('input', function (e) {
        var box = e.target;
        if (!box || box.id !== boxId || !box.value) return;
        // A suggestion chosen is not looked up again (its answer could come before the change).
        for (var i = 0; i < items.length; i++) if (label(items[i]) === box.value) return;
        var list = document.getElementById(boxId + '_suggestions');
        if (!list) {
            list = document.createElement('datalist');
            list.id = boxId + '_suggestions';
            document.body.appendChild(list);
        }
        box.setAttribute('list', list.id);
        box.setAttribute('autocomplete', 'off');
        fetch(box.value, function (found) {
            items = found || [];
            list.innerHTML = '';
            for (var i = 0; i < items.length; i++) {
                var option = document.createElement('option');
                option.value = label(items[i]);
                list.appendChild(option);
            }
        });
    });
    document.addEventListener('change', function (e) {
        if (!e.target || e.target.id !== boxId) return;
        for (var i = 0; i < items.length; i++) {
            if (label(items[i]) === e.target.value) { pick(items[i]); return; }
        }
        pick(null);
    });
}

function pageFailure(error) { jAlert(error && error.get_message ? error.get_message() : String(error), ''); }

// ---- popup pages ------------------------------------------------------------------------------
// AddRole: the cursor goes to the role name (a new role) or its description (a role edited); a
// saved role is reported and the administration page reloaded. The grid's check boxes are set
// by the page's own RowDataBound.
function setCursor() { var box = document.querySelector('input[id$=txtRoleName]'); if (box && !box.disabled) box.focus(); }
function focusCampo() { var box = document.querySelector('input[id$=txtRoleDescription]'); if (box) box.focus(); }
function setGridCheckbox() { }
function SaveRole(message, title) { jAlert(message, title); return closeWindow(); }

// ProformaInvoice (options): the choice goes back to the page (ProformaInovice|…), which hands it to its host.
function PostProformaInvoice(so, fromSOS, toSOS, parts, labor, other) {
    if (window.parent && window.parent !== window) window.parent.proformaChoice = [so, fromSOS, toSOS, parts, labor, other];
    __doPostBack('', ['ProformaInovice', so, fromSOS, toSOS, parts, labor, other].join('|'));
}

// ReportFilter: the chosen segments go back to the page (SignOffReport|…), which hands them to its host.
function PostSignoff(so, sos, company, employee, unitNo) {
    if (window.parent && window.parent !== window) window.parent.signoffChoice = [so, sos];
    __doPostBack('', ['SignOffReport', so, sos, company, employee, unitNo].join('|'));
}

// SegmentDetails: the segment's details were saved: tell so, then close and show the orders anew.
function UpdateSegmentDetailsSucess(so, sos, estStart, estEnd, company, serviceCenter, message, title) {
    jAlert(message, title, function () { closeWindow(); });
}

// SegmentTasks: confirm the deletion of the task in row rowIndex.
function Confirm(title, message, rowIndex) {
    if (confirm((title ? title + '\n\n' : '') + message)) __doPostBack('', 'DeleteTask|' + rowIndex);
    return false;
}

// A number of hours (or any positive number) in a text box.
function validate(box) {
    var el = typeof box === 'string' ? document.getElementById(box) : box;
    if (el && el.value !== '' && (isNaN(Number(el.value)) || Number(el.value) < 0)) {
        jAlert('Please enter a valid number.', '');
        el.value = '';
        return false;
    }
    return true;
}

// Host callbacks of the popups on the WorkOrders page: each one closes the popup and lets the
// page's Page_Load carry on with the named step (__EVENTARGUMENT).
// Called inside the popup, they hand the command to the host.
function hostCommand(command) {
    if (window.parent && window.parent !== window && typeof window.parent.hostCommand === 'function') return window.parent.hostCommand(command);
    hideDialog(); __doPostBack('', command); return false;
}
function LaborData() { return hostCommand('LaborData'); }
function LaborTravelStart() { return hostCommand('LaborTravelStart'); }
function TravelData() { return hostCommand('TravelData'); }
function TravelDataMaster() { return hostCommand('TravelData'); }
function EndTravelDetails() { return hostCommand('EndTravelDetails'); }
function ShowTravelButons() { return hostCommand('Showbutton'); }
function BindTaskGridWorkOrder() { return hostCommand('TaskBind'); }
function LastTravelReload() { return closePopAndReload(); }
function LaborMealBreak() { return hostCommand('MealBreak'); }
function LaborClockOut() { return closePopAndReload(); }
function MealBreak() { return hostCommand('MealBreak'); }
// The travel-end popup ended the travel of a clock-out: the signed-in user's goes on
// (a technician's clocked out from Technician status: 'true', the page reloads).
function TravelClockOut(techStatus) { return techStatus ? closePopAndReload() : hostCommand('ClockOut'); }
function setLocalTimeFromRemote(time) { }
// The proforma invoice options were chosen (proformaChoice: order, from/to segment, parts, labour, other).
var proformaChoice = null;
function ProformaInvoiceReload() {
    if (proformaChoice) return showDialog('ProformaInvoice.aspx?' + ['SO', 'FromSOS', 'ToSOS', 'Parts', 'Labor', 'Other'].map(function (k, i) { return k + '=' + encodeURIComponent(proformaChoice[i]); }).join('&'));
    var row = selectedSegmentRow(); return row ? showDialog('ProformaInvoice.aspx?' + segmentQuery(row)) : closePopAndReload();
}
// ReportFilter chose the order's segments (signoffChoice, segments "1_2"): the sign-off report of those.
var signoffChoice = null;
function SignoffreportReload() {
    if (signoffChoice) return showDialog('PDFFile.aspx?Type=signoff&SO=' + encodeURIComponent(signoffChoice[0]) + '&SOS=' + encodeURIComponent(signoffChoice[1]));
    var row = selectedSegmentRow(); return row ? showDialog('PDFFile.aspx?Type=signoff&' + segmentQuery(row)) : closePopAndReload();
}

// SegmentText: a text was edited; on leaving its tab the page asks whether to save it.
function markEdited(hiddenId) { var h = document.getElementById(hiddenId); if (h) h.value = 'true'; }
function refreshTab(messageId, buttonId) {
    var msg = document.getElementById(messageId);
    if (confirm(msg && msg.value ? msg.value : 'Save the changes?')) { var b = document.getElementById(buttonId); if (b) b.click(); }
}
function RefreshComplaintTab() { refreshTab('hdnMsgComplaint', 'BtnComplaint'); }
function RefreshCauseTab() { refreshTab('hdnMsgCause', 'BtnCause'); }
function RefreshCorrectionTab() { refreshTab('hdnMsgCorrection', 'BtnCorrection'); }
function RefreshCoverageTab() { refreshTab('hdnMsgCoverage', 'BtnCoverage'); }
function RefreshGeneralTab() { refreshTab('hdnMsgGeneral', 'BtnGeneralText'); }
function SetFocus() { var t = document.querySelectorAll('textarea'); for (var i = 0; i < t.length; i++) { if (t[i].offsetParent) { t[i].focus(); break; } } }
// The service-assistance (eVA) plugin is an outside product that is not part of this site.
function initevaplugin() { jAlert('The service assistance plugin is not available here.', ''); return false; }

// ChangeUnitNo: look the typed unit up (page method) and show the first match in the grid.
function findEquipment(text) {
    if (!text || typeof PageMethods === 'undefined') return;
    var company = document.getElementById('hdnCompany').value;
    var customer = document.getElementById('hdnCustomerCode').value;
    PageMethods.GetCustomerEquipmentDetails(company, text, customer, function (list) {
        if (!list || list.length === 0) { jAlert('No equipment found for ' + text + '.', ''); return; }
        document.getElementById('hdnEquipmentInfo').value = JSON.stringify(list[0]);
        __doPostBack('', 'BindEquipmentInfo');
    }, pageFailure);
}
function failureAlert(message, title) { jAlert(message, title); }

// ---- ApproveLabors and TechnicianStatus: the filters ------------------------------------------
// The page's code writes the service centres (name techViewSC) and foremen (techViewForeman) as
// check boxes, each list with an "All" box (li#checkAllSCMulti / li#checkAllForemanMulti).
function checkBoxList(name) { return Array.prototype.slice.call(document.getElementsByName(name)); }
function syncAllBox(name, allId) {
    var boxes = checkBoxList(name);
    var all = document.querySelector('#' + allId + ' input');
    if (all) all.checked = boxes.length > 0 && boxes.every(function (b) { return b.checked; });
}
function ChkAllMulti(box) { checkBoxList('techViewSC').forEach(function (b) { b.checked = box.checked; }); }
function ChkAllMultiForeman(box) { checkBoxList('techViewForeman').forEach(function (b) { b.checked = box.checked; }); }
function ChkSingle(box) { syncAllBox('techViewSC', 'checkAllSCMulti'); }
function ChkSingleForeman(box) { syncAllBox('techViewForeman', 'checkAllForemanMulti'); }

// After a postback: ticks the boxes of the chosen list ("SC01,SC02" or "All").
function restoreCheckBoxList(name, allId, list) {
    var run = function () {
        var items = String(list || '').split(',').map(function (s) { return s.trim(); });
        var all = items.indexOf('All') >= 0;
        checkBoxList(name).forEach(function (b) { b.checked = all || items.indexOf(b.value) >= 0; });
        syncAllBox(name, allId);
    };
    if (document.readyState === 'loading') document.addEventListener('DOMContentLoaded', run); else run();
}
function MaintainCheckboxState(list) { restoreCheckBoxList('techViewSC', 'checkAllSCMulti', list); }
function MaintainCheckboxStateForeman(list) { restoreCheckBoxList('techViewForeman', 'checkAllForemanMulti', list); }

function pageField(id) { return document.querySelector('[id$=' + id + ']'); }

// "View all" boxes: the page's code reads their state from hdnViewAllSC / hdnViewAllTech.
function ViewAllSC(box) { pageField('hdnViewAllSC').value = box.checked ? 'true' : 'false'; }
function ViewAllTech(box) {
    pageField('hdnViewAllTech').value = box.checked ? 'true' : 'false';
    var text = pageField('txtTechnician');
    if (text) text.disabled = box.checked;
}

// The technician typed in txtTechnician ("TECH01" or "TECH01 - name"): the page method
// GetTechnician looks it up; the employee goes to hdnEmployee (JSON) and the page goes on with
// command (ApproveLabors: BindLabors, its labour), if one is given.
function FindTechnician(box, command) {
    var text = box.value.split(' - ')[0].trim();
    if (!text || typeof PageMethods === 'undefined') return;
    var company = pageField('lstCompany') || pageField('hdnCompany');
    PageMethods.GetTechnician(text, company ? company.value : '', function (list) {
        var match = (list || []).filter(function (e) { return String(e.EmployeeNo).trim().toLowerCase() === text.toLowerCase(); })[0] || (list || [])[0];
        if (!match) {
            pageField('hdnValidEmployee').value = 'false';
            jAlert(pageField('hdnvalidEmp').value, pageField('hdnalert').value);
            return;
        }
        box.value = String(match.EmployeeNo).trim() + ' - ' + String(match.EmployeeName).trim();
        pageField('hdnEmployee').value = JSON.stringify(match);
        pageField('hdnValidEmployee').value = 'true';
        if (command) __doPostBack('', command);
    }, pageFailure);
}

// ApproveLabors: the ticked (not yet approved) records of the grid.
function selectedLaborBoxes() {
    return Array.prototype.slice.call(document.querySelectorAll('table[id$=ApproveLaborGrid] input[type=checkbox][id*=chkIsApprooved]'))
        .filter(function (b) { return b.checked && !b.disabled; });
}
function recordSelectionLabel() {
    var label = pageField('lblCount'), text = pageField('hdnSelectedEntriesLabel');
    if (label) label.innerHTML = selectedLaborBoxes().length + ' ' + (text ? text.value : '');
}
document.addEventListener('change', function (e) {
    if (e.target && /chkIsApprooved/.test(e.target.id || '')) recordSelectionLabel();
});
function ApproveSelected() {
    if (selectedLaborBoxes().length > 0) return true;
    jAlert(pageField('hdnSelectOne').value, pageField('hdnalert').value);
    return false;
}

// Edit (isEdit '1') or delete one ticked labour record: idle time is neither edited nor deleted,
// clock and meal records only where the company allows (allowClock/allowLunch 'True'). The new
// times (as the grid shows them), the task code and the reason are asked for and posted in
// labourEdit with the record and its day; the page goes on with EditLabor / DeleteLabor.
function EditDeleteLabor(idleMsg, idleHdr, approvedMsg, approvedHdr, selectMsg, selectHdr, cantDeleteIdleMsg, cantDeleteIdleHdr, allowClock, allowLunch, noRightsMsg, noRightsHdr, isEdit) {
    var boxes = selectedLaborBoxes();
    if (boxes.length !== 1) { jAlert(selectMsg, selectHdr); return false; }
    var row = boxes[0].closest('tr'), field = function (id) { return row.querySelector('[id*=' + id + ']'); };
    var segment = field('hdnsegmentid').value.trim();
    if (segment === '-4') { jAlert(isEdit === '1' ? idleMsg : cantDeleteIdleMsg, isEdit === '1' ? idleHdr : cantDeleteIdleHdr); return false; }
    if ((segment === '-3' && allowClock !== 'True') || (segment === '-2' && allowLunch !== 'True')) { jAlert(noRightsMsg, noRightsHdr); return false; }
    var entry = { id: field('hdnlaborid').value, date: field('lblWorkDateData').textContent.trim() };
    if (isEdit === '1') {
        entry.start = prompt('Start', field('lblStartTimeData').textContent.trim());
        entry.end = entry.start && prompt('End', field('lblEndDateData').textContent.trim());
        entry.task = entry.end && prompt('Task', field('hdntaskcode').value.trim());
        if (!entry.task) return false;
    }
    entry.reason = prompt('Reason', '');
    if (entry.reason === null) return false;
    document.getElementById('labourEdit').value = JSON.stringify(entry);
    __doPostBack('', isEdit === '1' ? 'EditLabor' : 'DeleteLabor');
    return false;
}

// Add labour of a task for the chosen technician: the order, segment, task code and times (as the
// grid shows them) are asked for and posted in labourEdit; the page goes on with AddLabor.
function AddLaborPopup() {
    var entry = {}, asks = [['order', 'Service order'], ['segment', 'Segment'], ['task', 'Task'], ['start', 'Start'], ['end', 'End']];
    for (var i = 0; i < asks.length; i++) {
        entry[asks[i][0]] = prompt(asks[i][1], '');
        if (!entry[asks[i][0]]) return false;
    }
    document.getElementById('labourEdit').value = JSON.stringify(entry);
    __doPostBack('', 'AddLabor');
    return false;
}

// The time card of the chosen technician for a day (the To date unless another is given).
function TimeCardPopup() {
    var to = document.querySelector('input[id*=ucToDate][id$=txtDate]');
    var date = prompt('Date', to ? to.value : '');
    return date ? showDialog('TimeCardReport.aspx?date=' + encodeURIComponent(date)) : false;
}

// Add clock / meal time for a technician of the chosen company and service centre.
function AddClockPopup() {
    var company = pageField('lstCompany');
    return showDialog('AddClock.aspx?ShowSC=true&company=' + encodeURIComponent(company ? company.value : ''));
}

// TechnicianStatus: the technician to clock out still has a task running; on yes the page's
// Page_Load goes on with the named step (ClockOutConfirm).
function DisplayClockOutConfirmMessage(message, title, command) {
    jConfirm(message, title, function (yes) { if (yes) __doPostBack('', command); });
}

// ViewManageSetup: one page of the log in div#divNlog, from viewMngNlogDataTable.ashx with the
// parameters of a data-table grid (first row, page size, sort column 0 = date, newest first).
function LoadNlog(start) {
    var value = function (selector) { var e = document.querySelector(selector); return e ? e.value : ''; };
    var type = document.querySelector('input[name$=rdbLogType]:checked');
    var size = 25, params = {
        iDisplayLength: size, iDisplayStart: start, iSortCol_0: 0, sSortDir_0: 'desc', sSearch: '',
        logType: type ? type.value : 'all', fromDate: value('input[id*=ucStartDate][id$=txtDate]'), toDate: value('input[id*=ucEndDate][id$=txtDate]'),
        technician: value('input[id$=txtTechnician]'), techTimeZone: value('select[id$=ddlTimeZone]'), filterColumnTrace: '', filterColumnException: '', TranType: ''
    };
    var xhr = new XMLHttpRequest();
    xhr.open('GET', 'viewMngNlogDataTable.ashx?' + Object.keys(params).map(function (k) { return k + '=' + encodeURIComponent(params[k]); }).join('&'));
    xhr.onload = function () {
        var data = xhr.responseText ? JSON.parse(xhr.responseText) : { iTotalRecords: 0, aaData: [] };
        var cell = function (tag, text) { var c = document.createElement(tag); c.textContent = text == null ? '' : text; return c; };
        var table = document.createElement('table'), head = document.createElement('tr');
        table.className = 'grid';
        ['Date', 'Technician', 'Origin', 'Trace', 'Exception'].forEach(function (h) { head.appendChild(cell('th', h)); });
        table.appendChild(head);
        data.aaData.forEach(function (log) {
            var row = document.createElement('tr');
            [log.LogDate, log.Technician, log.LogOrigin, log.TraceData, log.Exception].forEach(function (v) { row.appendChild(cell('td', v)); });
            table.appendChild(row);
        });
        var box = document.getElementById('divNlog'), pager = document.createElement('div');
        pager.textContent = (data.aaData.length ? (start + 1) + '-' + (start + data.aaData.length) : '0') + ' / ' + data.iTotalRecords + ' ';
        if (start > 0) pager.appendChild(cell('a', '<')).onclick = function () { return LoadNlog(start - size); };
        if (start + size < data.iTotalRecords) pager.appendChild(cell('a', '>')).onclick = function () { return LoadNlog(start + size); };
        box.innerHTML = '';
        box.appendChild(pager);
        box.appendChild(table);
    };
    xhr.send();
    return false;
}

// ViewManageSetup: the companies, application configuration and application versions come from
// the page's page methods into a table each; a row clicked fills the form under it for a change.
function vmsTable(boxId, rows, columns, pick) {
    var table = document.createElement('table'), head = document.createElement('tr');
    table.className = 'grid';
    columns.forEach(function (c) { head.appendChild(document.createElement('th')).textContent = c; });
    table.appendChild(head);
    (rows || []).forEach(function (r) {
        var row = table.appendChild(document.createElement('tr'));
        columns.forEach(function (c) { row.appendChild(document.createElement('td')).textContent = r[c] == null ? '' : r[c]; });
        row.onclick = function () { pick(r); };
    });
    var box = document.getElementById(boxId);
    box.innerHTML = '';
    box.appendChild(table);
}
function vmsLoad() {
    PageMethods.LoadCompanyData(function (rows) {
        vmsTable('divCompanies', rows, ['Company', 'OTCalType', 'OTCalHours'], function (r) {
            pageField('hdnOldCompanyName').value = pageField('txtCompanyNo').value = r.Company;
            pageField('ddlOTCalType').value = r.OTCalType; pageField('txtOTCalHours').value = r.OTCalHours; pageField('btnSave').value = 'Update';
        });
    }, pageFailure);
    PageMethods.LoadAppConfigData(function (rows) {
        vmsTable('divConfig', rows, ['ID', 'MasterKey', 'MasterValue', 'ModifiedBy', 'ModifiedOn'], function (r) {
            vmsConfigId = String(r.ID); pageField('txtMasterKey').value = r.MasterKey; pageField('txtMasterValue').value = r.MasterValue;
        });
    }, pageFailure);
    PageMethods.LoadAppVersionData(function (rows) {
        vmsTable('divVersions', rows, ['AppPlatform', 'VersionId', 'BuildNo', 'IsActive', 'UpdateWarning', 'UpdateMandatory', 'VersionMisMatch', 'AppDownloadURL'], function (r) {
            vmsVersionId = String(r.AppVersionId);
            ['AppPlatform', 'VersionId', 'BuildNo', 'IsActive', 'UpdateWarn', 'UpdateMandatory', 'VersionMismatch', 'DownLoadURL'].forEach(function (f, i) {
                pageField((/^(AppPlatform|IsActive|UpdateWarn|UpdateMandatory|VersionMismatch)$/.test(f) ? 'ddl' : 'txt') + f).value =
                    String([r.AppPlatform, r.VersionId, r.BuildNo, r.IsActive, r.UpdateWarning, r.UpdateMandatory, r.VersionMisMatch, r.AppDownloadURL][i]);
            });
        });
    }, pageFailure);
}
var vmsConfigId = '', vmsVersionId = '';
function vmsSaveConfig(entityType) {
    PageMethods.AppConfigDataCRUD(vmsConfigId, pageField('txtMasterKey').value, pageField('txtMasterValue').value, 'ViewManageSetup', entityType || 'save',
        function () { vmsConfigId = ''; pageField('txtMasterKey').value = pageField('txtMasterValue').value = ''; vmsLoad(); }, pageFailure);
}
function vmsSaveVersion(entityType) {
    var v = function (id) { return pageField(id).value; };
    PageMethods.AppVersionDataCRUD(vmsVersionId, v('ddlAppPlatform'), v('txtVersionId'), v('txtBuildNo'), v('ddlIsActive'), v('ddlUpdateWarn'),
        v('ddlUpdateMandatory'), v('ddlVersionMismatch'), v('txtDownLoadURL'), 'ViewManageSetup', entityType || 'add',
        function () { vmsVersionId = ''; vmsLoad(); }, pageFailure);
}
function vmsClearCompany() {
    pageField('hdnOldCompanyName').value = pageField('txtCompanyNo').value = pageField('txtOTCalHours').value = '';
    pageField('btnSave').value = 'Add';
    return false;
}
// btnDelete_Click deletes only when the form's confirm_value says Yes.
function vmsConfirmDelete() {
    var answer = document.querySelector('input[name=confirm_value]') || document.forms[0].appendChild(document.createElement('input'));
    answer.type = 'hidden'; answer.name = 'confirm_value';
    answer.value = confirm('Delete the company ' + pageField('txtCompanyNo').value + '?') ? 'Yes' : 'No';
    return true;
}
// The console opens once ValidateSecretKey finds the secret key (1); hdnValidEmployee keeps it open after a postback.
function vmsValidateKey() {
    PageMethods.ValidateSecretKey(document.getElementById('txtSecretKey').value, function (valid) {
        if (valid === 1) { pageField('hdnValidEmployee').value = 'true'; vmsOpenConsole(); } else jAlert('The secret key is not valid.', '');
    }, pageFailure);
    return false;
}
function vmsOpenConsole() {
    document.getElementById('divSecretKey').style.display = 'none';
    document.getElementById('divConsole').style.display = '';
    vmsLoad();
}
window.addEventListener('load', function () { if (document.getElementById('divConsole') && pageField('hdnValidEmployee').value === 'true') vmsOpenConsole(); });
