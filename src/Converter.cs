/*
 * Wraps a dictionary and a list as JSON containers. Their own Add methods pass string values
 * through JSONEncode.StrEncodeForDeserialize before storing them. ToString and FromObject hand the
 * whole container to JSONConvert for serializing or parsing.
 */
using System;
using System.Collections.Generic;

public class JSONObject : Dictionary<string, object>
{
    public JSONObject()
    {
    }

    public void Add(string key, object value)
    {
        // A null value throws NullReferenceException here.
        Type type = value.GetType();
        // Only an exact System.String matches this check, so every other value is stored
        // unchanged.
        if (type.Name == "String")
        {
            value = JSONEncode.StrEncodeForDeserialize(value.ToString());
        }
        // Dictionary.Add throws ArgumentException on a duplicate key.
        base.Add(key, value);
    }
    /// <summary>
    /// 序列化成json字符串，可使用JsonConvert.SerializeObject方法
    /// </summary>
    public override string ToString()
    {
        return JSONConvert.SerializeObject(this);
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    public static JSONObject FromObject(string json)
    {
        return JSONConvert.DeserializeObject(json);
    }

}
public class JSONArray : List<object>
{
    public JSONArray()
    {
    }

    public void Add(object item)
    {
        Type type = item.GetType();
        if (type.Name == "String")
        {
            item = JSONEncode.StrEncodeForDeserialize(item.ToString());
        }
        base.Add(item);
    }
    /// <summary>
    /// 序列化成json字符串，可使用JsonConvert.SerializeArray方法
    /// </summary>
    public override string ToString()
    {
        return JSONConvert.SerializeArray(this);
    }
    
    /// <summary>
    /// 反序列化
    /// </summary>
    public JSONArray FromObject(string json)
    {
        // This is an instance method: it returns a new array and leaves this one unchanged.
        return JSONConvert.DeserializeArray(json);
    }

}
