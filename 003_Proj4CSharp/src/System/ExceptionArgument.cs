/*
 * Names the method arguments that internal error reporting can refer to, as a closed enum rather
 * than free-form strings.
 */
namespace System
{
    internal enum ExceptionArgument
    {
        obj,
        dictionary,
        dictionaryCreationThreshold,
        array,
        info,
        key,
        collection,
        list,
        match,
        converter,
        queue,
        stack,
        capacity,
        index,
        startIndex,
        value,
        count,
        arrayIndex,
        name,
        mode
    }

}
