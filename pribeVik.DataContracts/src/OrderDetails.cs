/*
 * Carries the order-level part of a ChangeServiceOrderRequest: service order and segment numbers,
 * customer, unit, model, serial number and technician, plus Status and ErrorMessage. All ten
 * values are strings stored in private fields behind get/set properties with no conversion or
 * checks, so numbers and flags travel as text. The response-side order details type uses the same
 * member names, so values can be matched property by property between request and reply.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]
public class OrderDetails
{
    private System.String serviceOrderNoField;
    private System.String segmentNoField;
    private System.String customerField;
    private System.String unitNoField;
    /// <summary>
    /// ChangeUnitOnSOHeader is a string, not a bool, so whatever text the caller sets is passed
    /// along unchanged.
    /// </summary>
    private System.String changeUnitOnSOHeaderField;
    private System.String modelCodeField;
    private System.String serialNumberField;
    private System.String technicianField;
    /// <summary>
    /// Status and ErrorMessage sit beside the input fields on the same type, so one object can hold
    /// both the values sent and a result reported back.
    /// </summary>
    private System.String statusField;
    private System.String errorMessageField;

    public System.String ServiceOrderNo
    {
        get
        {
            return this.serviceOrderNoField;
        }
        set
        {
            this.serviceOrderNoField = value;
        }
    }

    public System.String SegmentNo
    {
        get
        {
            return this.segmentNoField;
        }
        set
        {
            this.segmentNoField = value;
        }
    }

    public System.String Customer
    {
        get
        {
            return this.customerField;
        }
        set
        {
            this.customerField = value;
        }
    }

    public System.String UnitNo
    {
        get
        {
            return this.unitNoField;
        }
        set
        {
            this.unitNoField = value;
        }
    }

    public System.String ChangeUnitOnSOHeader
    {
        get
        {
            return this.changeUnitOnSOHeaderField;
        }
        set
        {
            this.changeUnitOnSOHeaderField = value;
        }
    }

    public System.String ModelCode
    {
        get
        {
            return this.modelCodeField;
        }
        set
        {
            this.modelCodeField = value;
        }
    }

    public System.String SerialNumber
    {
        get
        {
            return this.serialNumberField;
        }
        set
        {
            this.serialNumberField = value;
        }
    }

    public System.String Technician
    {
        get
        {
            return this.technicianField;
        }
        set
        {
            this.technicianField = value;
        }
    }

    public System.String Status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }

    public System.String ErrorMessage
    {
        get
        {
            return this.errorMessageField;
        }
        set
        {
            this.errorMessageField = value;
        }
    }
}
