/*
 * Holds an order number plus one nested SegmentDetails object, both kept in private fields behind
 * plain properties; ServiceOrderSegmentCompletionRequest carries it as its header.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]
public class HeaderDetails
{
    private System.String orderNoField;
    private SegmentDetails segmentDetailsField;


    public System.String OrderNo
    {
        get
        {
            return this.orderNoField;
        }
        set
        {
            this.orderNoField = value;
        }
    }

    public SegmentDetails SegmentDetails
    {
        get
        {
            return this.segmentDetailsField;
        }
        set
        {
            this.segmentDetailsField = value;
        }
    }
}
