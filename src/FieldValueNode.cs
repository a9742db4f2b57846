/*
 * Holds a reflected field, a value for it and a link to a following holder, registered with the
 * base under type code 13. Assign copies from another node of that code, and Clone duplicates the
 * node.
 */
using System;
using System.Reflection;

internal sealed class FieldValueNode : PayloadHolder
{
	private object value;
	private FieldInfo field;
	private PayloadHolder next;
	public FieldValueNode (FieldInfo field, object value)
		: this ()
	{
		this.SetField (field);
		this.SetValue (value);
	}
	public FieldValueNode (FieldInfo field, object value, PayloadHolder next)
		: this (field, value)
	{
		this.SetNext (next);
	}
	private FieldValueNode ()
		: base (13)
	{
	}
	public object GetValue ()
	{
		return this.value;
	}
	private void SetValue (object newValue)
	{
		this.value=newValue;
	}
	public FieldInfo GetField ()
	{
		return this.field;
	}
	private void SetField (FieldInfo newField)
	{
		this.field=newField;
	}
	public PayloadHolder GetNext ()
	{
		return this.next;
	}
	private void SetNext (PayloadHolder newNext)
	{
		this.next=newNext;
	}
	public override ValueWrapper Assign (ValueWrapper source)
	{
		this.SetTargetType (source.GetTargetType ());
		// Only another node with type code 13 can be assigned. The target type is copied before
		// this check runs.
		if (source.GetTypeCode () != 13)
			throw new ArgumentOutOfRangeException ();
		FieldValueNode node=(FieldValueNode)(object)source;
		// Assign copies the value and the field but keeps this node's own link.
		this.SetValue (node.GetValue ());
		this.SetField (node.GetField ());
		return (ValueWrapper)this;
	}
	public override ValueWrapper Clone ()
	{
		FieldValueNode copy=new FieldValueNode ();
		copy.SetValue (this.GetValue ());
		copy.SetField (this.GetField ());
		// The clone shares the same next holder and value references instead of copying them.
		copy.SetNext (this.GetNext ());
		copy.SetTargetType (this.GetTargetType ());
		return (ValueWrapper)copy;
	}
}
