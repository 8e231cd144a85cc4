using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode()]
internal class ResourceStrings
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;
    internal ResourceStrings()
    {
    }
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                ResourceManager temp = new ResourceManager("GongWen_PC.Properties.Resources", typeof(ResourceStrings).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }
    internal static Type GetTypeFromHandle(RuntimeTypeHandle runtimeTypeHandle)
    {
        return Type.GetTypeFromHandle(runtimeTypeHandle);
    }
    internal static Assembly GetAssembly(Type type)
    {
        return type.Assembly;
    }
    internal static ResourceManager CreateResourceManager(string baseName, Assembly assembly)
    {
        return new ResourceManager(baseName, assembly);
    }
}
