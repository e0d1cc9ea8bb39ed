/*
 * Describes the Receipting module to its host: a fixed name, a version read from assembly
 * metadata, enabled by default, and the entity types from the Rec, Inc, Exd and Promun schemas
 * that it requires.
 */
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telvonex.Dalrofen.Modules.Receipting;

internal sealed class ReceiptingModule : IModule, IModuleSchemaRequirements
{
/// <summary>
/// The version comes from the executing assembly's informational version attribute; if that
/// attribute is absent, the string "Unknown" is returned instead.
/// </summary>
public string ModuleName => "Receipting";  public string ModuleVersion => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "Unknown";
public bool IsEnabledByDefault => true;
/// <summary>
/// The list is built once when the object is constructed, and the same instance is returned on
/// every read. OutboxMessages is written with its full namespace so that the Rec type is the one
/// listed.
/// </summary>
public IReadOnlyList<Type> RequiredEntityTypes { get; } =
[
    // Rec schema
    typeof(Munrct), typeof(Muncqf), typeof(Munocf), typeof(Munrctctr),
    typeof(Municf), typeof(Muntok), typeof(Munmmf), typeof(MunicfBanks),
    typeof(Telvonex.Dalrofen.Shared.Entities.Rec.OutboxMessages),

    // Inc schema
    typeof(Muncmf), typeof(Munbmf), typeof(Muntyp), typeof(Munimf),
    typeof(Munrmf), typeof(Munrtf), typeof(Munemf), typeof(Munthf),
    typeof(Muntdf), typeof(Inccof), typeof(Incparm), typeof(Munbcf),
    typeof(Muncdesc), typeof(Muntdesc), typeof(Mungltr),

    // Exd schema
    typeof(Cshtdf), typeof(Cshbnk), typeof(Iglamf), typeof(Igltdf),
    typeof(Iglabf), typeof(Expcof), typeof(Iglbtf),

    // Promun schema
    typeof(Procof), typeof(Procmp)
];
}
