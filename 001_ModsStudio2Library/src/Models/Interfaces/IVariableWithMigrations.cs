/*
 * Contract for variables that offer a parameterless UpdateVariable method.
 */
namespace ModsStudio2Library.Models.Interfaces;

public interface IVariableWithMigrations
{
    void UpdateVariable();
}
