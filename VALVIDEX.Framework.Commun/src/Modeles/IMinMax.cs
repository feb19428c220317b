/*
 * Exposes read-only minimum and maximum values as untyped objects, alongside a TypeCode.
 */
using System;

namespace VALVIDEX.Framework.Commun.Modeles
{
    public interface IMinMax
    {
        object Min { get; }
        object Max { get; }
        TypeCode TypeCode { get; }
    }
}
