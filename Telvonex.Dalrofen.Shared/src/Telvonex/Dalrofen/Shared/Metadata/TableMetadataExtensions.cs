/*
 * Looks up an entity type's table name and database, which is the attribute's Schema, from its
 * TableMetadata attribute. The attribute is cached per type so reflection runs once, and every
 * public form ends in Get.
 */
using System.Collections.Concurrent;
using System.Reflection;

namespace Telvonex.Dalrofen.Shared.Metadata;

public static class TableMetadataExtensions
{
    private static readonly ConcurrentDictionary<Type, TableMetadataAttribute> Cache = new();

    public static string GetTableName<T>() where T : class => GetTableName(typeof(T));
    public static string GetDatabaseName<T>() where T : class => GetDatabaseName(typeof(T));

    public static string GetTableName(Type type) => Get(type).TableName;
    public static string GetDatabaseName(Type type) => Get(type).Schema;

    /// <summary>
    /// A type without the attribute throws each time it is asked, because a failed factory adds
    /// nothing to the cache.
    /// </summary>
    private static TableMetadataAttribute Get(Type type) =>
        Cache.GetOrAdd(type, t => t.GetCustomAttribute<TableMetadataAttribute>()
            ?? throw new InvalidOperationException($"{t.FullName} has no [TableMetadata] attribute."));
}

/// <summary>Static form on the entity type itself: <c>Muncmf.GetTableName()</c>, <c>Muncmf.GetDatabaseName()</c>.</summary>
public static class TableMetadataTypeExtensions
{
    /// <summary>
    /// Static extension members, so a call reads Crdtcf.GetTableName().
    /// </summary>
    extension<T>(T) where T : class
    {
        public static string GetTableName() => TableMetadataExtensions.GetTableName<T>();
        public static string GetDatabaseName() => TableMetadataExtensions.GetDatabaseName<T>();
    }
}
