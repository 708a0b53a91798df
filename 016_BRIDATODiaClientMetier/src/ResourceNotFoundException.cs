/*
 * KeyNotFoundException that also carries the name of the parameter whose resource was missing.
 */
using System.Collections.Generic;

public class ResourceNotFoundException : KeyNotFoundException
{
    public string ParamName { get; }

    public ResourceNotFoundException(string message, string paramName)
        : base(message)
    {
        ParamName = paramName;
    }
}
