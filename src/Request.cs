/*
 * Holds a request's base URL, method name and parameters.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

public class Request
{
	private string url;
	public string method;
	public Dictionary<string, string> parameters;
	
	public Request(string url, string method, Dictionary<string, string> parameters)
	{
		this.url = url;
		this.method = method;
		this.parameters = parameters;
	}
	
	public string getFullUrl()
	{
		// Plain concatenation adds no separator, so "a/" and "b" give "a/b".
		return url + method;
	}
}
