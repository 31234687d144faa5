/*
 * Data shape for a sign-off report. SignOffDetails holds one TS_Header with the per-order fields
 * and one TS_ListBody with three arrays of line items: task rows, part rows and other-charge rows.
 * The upper-case names look like report field names. Most header and row values are strings, while
 * meter, quantity and money values are doubles. None of these types carry serialization attributes
 * and none contain logic, so any formatting, rounding or totals are left to the code that fills
 * them. Arrays left unassigned stay null rather than empty, so readers must check before looping
 * over them.
 */
using System;

namespace pribeVik.ReportManager.DataContracts
{
    /// <summary>
    /// Root object of the report: HEADER and CONTENT are both null until assigned.
    /// </summary>
    public class SignOffDetails
    {
        public TS_Header HEADER{ get; set; }
        public TS_ListBody CONTENT { get; set; }       
    }    

    /// <summary>
    /// One flat record per service order segment, holding dealer, invoice, worksite and branch
    /// address lines as numbered string slots.
    /// </summary>
    public class TS_Header
    {
        public String DEALER_1{ get; set; }
        public String DEALER_2{ get; set; }
        public String DEALER_3{ get; set; }
        public String DEALER_TEL{ get; set; }
        public String INVOICE_TO_1{ get; set; }
        public String INVOICE_TO_2{ get; set; }
        public String INVOICE_TO_3{ get; set; }
        public String INVOICE_TO_4{ get; set; }
        public String INVOICE_TO_5{ get; set; }
        public String SERVICE_ORDER{ get; set; }
        /// <summary>
        /// The segment number is an int here, while the service order number stays a string.
        /// </summary>
        public int SEG_NO{ get; set; }
        public String UNIT_NO{ get; set; }
        public String MODEL_NUM{ get; set; }
        public String SERIAL_NUM{ get; set; }
        public String WORKSITE_ADDR_1{ get; set; }
        public String WORKSITE_ADDR_2{ get; set; }
        public String WORKSITE_ADDR_3{ get; set; }
        public String WORKSITE_ADDR_4{ get; set; }
        public String WORKSITE_ADDR_5{ get; set; }
        public String WORKSITE_ADDR_6{ get; set; }
        public String CUSTOMER_CODE{ get; set; }
        public String CUSTOMER_NAME { get; set; }
        public String SERVICE_TYPE{ get; set; }
        public String COMP_CLASS{ get; set; }
        public String JOB_CODE{ get; set; }
        public String COMPLAINT{ get; set; }
        public String CAUSE{ get; set; }
        public String COVERAGE{ get; set; }
        public String CORRECTION{ get; set; }
        /// <summary>
        /// Meter reading kept as a double, so a fractional value survives.
        /// </summary>
        public double METER_1{ get; set; }
        //multiple rows
        public String JOB_DESCRIPTION{ get; set; }
        //add CONTACT_NAME to the report
        public String CONTACT_NAME { get; set; }
        //CustomerPO
        public String CUSTOMER_PO { get; set; }
        //add REFERENCE_NUM to the report
        public String REFERENCE_NUM { get; set; }
        // added JOB_CODE_DESCRIPTION
        //The Description of the Job_Code not actually JOB_DESCRIPTION
        public String JOB_CODE_DESCRIPTION { get; set; }
        public String CUSTOMER_MACHINE_NUMBER { get; set; }
        public String COMPONENT_CODE { get; set; }
        public String COMPONENT_DESC { get; set; }
        public String BRANCH_ADDRESS { get; set; }
        public String BRANCH_CITY { get; set; }
        public String BRANCH_STATE { get; set; }
        public String BRANCH_ZIPCODE { get; set; }
        public String BRANCH_COUNTRY { get; set; }
        public String BRANCH_TELEPHONE_1 { get; set; }
        public String BRANCH_TELEPHONE_2 { get; set; }
        public String BRANCH_EMAIL { get; set; }
        public String BRANCH_INTERNET { get; set; }

    }

    /// <summary>
    /// Groups the three kinds of report lines; each array may be null or empty independently.
    /// </summary>
    public class TS_ListBody
    {
        public TS_Tasks[] TASKS { get; set; }
        public TS_Parts[] PARTS { get; set; }
        public TS_Others[] OTHERS { get; set; }
    }

    /// <summary>
    /// One labour line; hours spent and work date are kept as already-formatted strings.
    /// </summary>
    public class TS_Tasks
    {
        public String TASK_CODE { get; set; }
        public String TASK_DESC { get; set; }
        public String HRS_SPENT { get; set; }
        public String WORK_DATE { get; set; }
    }

    /// <summary>
    /// One parts line; all quantities and amounts are doubles, and no total is computed from price,
    /// quantity or discount here.
    /// </summary>
    public class TS_Parts
    {
        public String PARTS_ITEM { get; set; }
        public String PARTS_DESC { get; set; }
        public double PARTS_QTY { get; set; }
        public double PARTS_PRICE { get; set; }
        public double PARTS_CORE_CHARGE { get; set; }
        public double PARTS_DIS_AMT { get; set; }
        public double PARTS_AMOUNT { get; set; }
        public String PARTS_WAREHOUSETYPE { get; set; }
        public double PARTS_TOBEDELQTY { get; set; }
    }

    /// <summary>
    /// Line for any other cost component, with only a code, a description and a quantity.
    /// </summary>
    public class TS_Others
    {
        public String COST_COMP { get; set; }
        public String OTHERS_DESC { get; set; }
        public double OTHERS_QTY { get; set; }
    }
}
