/*
 * Holds the process-wide state that every validation attribute reads. Init must set the resource
 * accessor before any validation runs, and a single Validators instance is shared by all
 * attributes.
 */
using System;
using DataValidation.ValidationAttributes;

namespace DataValidation
{
    public static class DataValidations
    {
        private static IResourceAccessor resourceAccessor;

        public static void Init(IResourceAccessor resourceAccessorObject)
        {
            resourceAccessor = resourceAccessorObject ?? throw new ArgumentNullException(nameof(resourceAccessorObject));
        }

        public static IResourceAccessor ResourceAccessor
        {
            get
            {
                // Reading this before Init has run throws a plain Exception rather than returning
                // null.
                return resourceAccessor ?? throw new Exception("Resource accessor not initialized.");
            }
        }

        private static Validators validators = new Validators();
        public static Validators Validator
        {
            get
            {
                return validators;
            }
        }
    }
}
