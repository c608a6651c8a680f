// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: a layout element's attributes as an IAttributeSet.
using System.Xml.Linq;
using Android.Util;

namespace Android.StandIn;

internal sealed class XmlAttributeSet(XElement element) : IAttributeSet
{
    private readonly XAttribute[] _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();

    public int AttributeCount => _attributes.Length;

    public string? GetAttributeName(int index) => _attributes[index].Name.LocalName;

    public string? GetAttributeValue(int index) => _attributes[index].Value;

    public string? GetAttributeValue(string? namespaceURI, string? name)
        => _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceURI == null || a.Name.NamespaceName == namespaceURI))?.Value;

    public int GetAttributeResourceValue(string? namespaceURI, string? attribute, int defaultValue)
        => GetAttributeValue(namespaceURI, attribute) is { } value && value.StartsWith('@') ? AppResources.Reference(value) : defaultValue;
}
