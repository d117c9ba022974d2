using Xunit;

// Windows Forms bajo Mono no admite ventanas de dos pruebas a la vez en hilos distintos: una clase tras otra
[assembly: CollectionBehavior(DisableTestParallelization = true)]
