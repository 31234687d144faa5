/*
 * Pairs a segment number with an action string for one segment; HeaderDetails holds a single
 * instance, so one header refers to exactly one segment.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]
public class SegmentDetails
{
    private System.String segmentNoField;
    private System.String actionField;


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

    public System.String Action
    {
        get
        {
            return this.actionField;
        }
        set
        {
            this.actionField = value;
        }
    }
}
