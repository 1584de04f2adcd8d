using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ScriptInterpreting
{
    /// <summary>
    /// Runs one command-line entry on the canvas: the first word names a public Task method of
    /// CanvasWindow (e.g. "move 5 0" runs TaskMove(5, 0)), the other words are its arguments.
    /// An unknown word or an argument that does not convert changes nothing.
    /// </summary>
    public static class ScriptInterpreter
    {
        public static bool Interpret(CanvasWindow canvasWindow, string[] words)
        {
            var parts = words.Where(word => !string.IsNullOrWhiteSpace(word)).ToArray();
            if (parts.Length == 0)
            {
                return false;
            }

            var methods = typeof(CanvasWindow).GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => string.Equals(m.Name, "Task" + parts[0], StringComparison.OrdinalIgnoreCase));
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                if (parameters.Length != parts.Length - 1)
                {
                    continue;
                }

                var arguments = new object[parameters.Length];
                try
                {
                    for (var i = 0; i < parameters.Length; i++)
                    {
                        var type = parameters[i].ParameterType;
                        arguments[i] = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(parts[i + 1]);
                        if (type.IsEnum && !Enum.IsDefined(type, arguments[i]))
                        {
                            throw new FormatException(parts[i + 1]);
                        }
                    }
                }
                catch (Exception)
                {
                    continue;
                }

                method.Invoke(canvasWindow, arguments);
                return true;
            }

            return false;
        }
    }
}
