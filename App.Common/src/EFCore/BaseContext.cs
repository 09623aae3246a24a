using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace App.Common.EFCore
{
    /// <summary>
    /// Base of an app's EF Core context.
    /// </summary>
    public abstract class BaseContext : DbContext
    {
    }

    /// <summary>
    /// Hands out a new context; the caller disposes it.
    /// </summary>
    public interface IContextLocator
    {
        BaseContext Context { get; }
    }

    public interface IRepository<T, TKey> where T : class
    {
        List<T> List(Expression<Func<T, bool>> predicate);
        void Add(T item);
        void Delete(Expression<Func<T, bool>> predicate);
        void DeleteAll();
    }

    /// <summary>
    /// The rows of one entity type, each call on its own context from the locator.
    /// </summary>
    public class Repository<T, TKey> : IRepository<T, TKey> where T : class
    {
        private readonly IContextLocator _locator;

        public Repository(IContextLocator locator)
        {
            _locator = locator;
        }

        public List<T> List(Expression<Func<T, bool>> predicate)
        {
            using (var context = _locator.Context)
                return context.Set<T>().Where(predicate).ToList();
        }

        public void Add(T item)
        {
            using (var context = _locator.Context)
            {
                context.Set<T>().Add(item);
                context.SaveChanges();
            }
        }

        public void Delete(Expression<Func<T, bool>> predicate)
        {
            using (var context = _locator.Context)
            {
                context.Set<T>().RemoveRange(context.Set<T>().Where(predicate));
                context.SaveChanges();
            }
        }

        public void DeleteAll()
        {
            using (var context = _locator.Context)
            {
                context.Set<T>().RemoveRange(context.Set<T>());
                context.SaveChanges();
            }
        }
    }
}
