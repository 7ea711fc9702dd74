using System;
using System.Collections.Generic;

/// <summary>
/// A wrapper for the request storage information
/// </summary>
public class GACachedRequest
{
	private long _TimeCreated;
	private string _RequestBody;
	
	/// <summary>
	/// This leaves the body null and TimeCreated at zero.
	/// </summary>
	public GACachedRequest() { }
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GACachedRequest"/> class.
	/// </summary>
	/// <param name='body'>
	/// Body of the cached request.
	/// </param>
	/// <param name='ticks'>
	/// Time when the request was created.
	/// </param>
	public GACachedRequest (string body, long ticks)
	{
		_RequestBody = body;
		_TimeCreated = ticks;
	}
	
	/// <summary>
	/// Gets the GACachedRequest and puts it into a list so that it will convert to JSON. Since we can't really convert a class instance to JSON but we can do it with a list.
	/// </summary>
	/// <value>
	/// The data for the JSON.
	/// </value>
	public List<string> DataForJSON
	{
		get
		{
			// The order is fixed: the body comes first, then the creation ticks as a string.
			List<string> dataList = new List<string>();
			dataList.Add(RequestBody);
			dataList.Add(TimeCreated.ToString());
			
			return dataList;
		}
	}
	
	/// <summary>
	/// Gets the delay between when the request was stored and right now.
	/// </summary>
	/// <value>
	/// The delay.
	/// </value>
	public string Delay
	{
		get
		{
			// The ticks are read as a DateTime and compared with DateTime.Now, so they must come
			// from local time. For example, a request stored 1.5 s ago differs by 15,000,000 ticks
			// and returns "1500".
			DateTime savedTime = new DateTime(TimeCreated);
			double delayAmount = DateTime.Now.Subtract(savedTime).TotalMilliseconds;
			return Convert.ToInt64(delayAmount).ToString();
		}
	}
	
	/// <summary>
	/// Gets or sets the body of the Request.
	/// </summary>
	/// <value>
	/// The request body.
	/// </value>
	public string RequestBody
	{
		get { return _RequestBody; }
		set { _RequestBody = value; }
	}
	
	/// <summary>
	/// Gets or sets the time that the request is stored.
	/// </summary>
	/// <value>
	/// The time created.
	/// </value>
	public long TimeCreated
	{
		get { return _TimeCreated; }
		set { _TimeCreated = value; }
	}
}
